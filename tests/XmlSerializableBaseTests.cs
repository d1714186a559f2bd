/*
 * Checks the static Data, FileName, Save and Load of XmlSerializableBase. A saved object loads
 * back, and loading a missing file keeps the current Data. Saving into a folder that does not
 * exist throws an IOException.
 */
using System;
using System.IO;
using Utilities.XmlParsing;
using Xunit;

namespace Tests
{
    public class Config : XmlSerializableBase<Config>
    {
        public string Title;
    }

    public class XmlSerializableBaseTests
    {
        [Fact]
        public void SaveThenLoadGivesTheDataBackAndAMissingFileKeepsIt()
        {
            Config.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml");
            Config.Data = new Config { Title = "saved" };
            Config.Save();
            // Clearing Data first proves that Load replaced it from the file.
            Config.Data = null;
            Config.Load();
            Assert.Equal("saved", Config.Data.Title);

            Config kept = Config.Data;
            Config.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "missing.xml");
            Config.Load();
            Assert.Same(kept, Config.Data);

            Config.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "no folder", "config.xml");
            Assert.ThrowsAny<IOException>(() => Config.Save());
        }
    }
}
