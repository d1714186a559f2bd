/*
 * Checks how OptionsManager stores options as XML in the XML folder under the base directory.
 * Options passed to SaveOptions are written by the parameterless SaveOptions call. Files are named
 * after the type or the given name, and a missing file reads back as null.
 */
using System;
using System.IO;
using Utilities.Options;
using Xunit;

namespace Tests
{
    public class MainOptions : IOptions
    {
        public string Name;
    }

    public class NamedOptions : IOptions
    {
        public int Count;
    }

    public class OptionsManagerTests
    {
        private static readonly string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XML");

        [Fact]
        public void SavedOptionsAreWrittenAndReadBackByName()
        {
            OptionsManager.SaveOptions(new MainOptions { Name = "first" });
            // The backslash in the name becomes a subfolder, as the copy from Some/Name.xml below
            // shows.
            OptionsManager.SaveOptions("Some\\Name", new NamedOptions { Count = 3 });
            OptionsManager.SaveOptions();

            Assert.True(File.Exists(Path.Combine(Folder, "MainOptions.xml")));
            File.Copy(Path.Combine(Folder, "Some", "Name.xml"), Path.Combine(Folder, "Some", "Copy.xml"), true);
            Assert.Equal(3, OptionsManager.GetOptions<NamedOptions>("Some\\Copy").Count);
            Assert.Equal("first", OptionsManager.GetOptions<MainOptions>().Name);
            Assert.Null(OptionsManager.GetOptions<MainOptions>("Missing"));
        }

        [Fact]
        public void SimpleOptionsListIsSavedOnlyUnderAFileName()
        {
            // SimpleOptionsList is refused without a file name, whether the call passes none or
            // null.
            Assert.Throws<NotSupportedException>(() => OptionsManager.SaveOptions(new SimpleOptionsList()));
            Assert.Throws<NotSupportedException>(() => OptionsManager.SaveOptions(null, new SimpleOptionsList()));

            OptionsManager.SaveOptions("List1", new SimpleOptionsList());
            OptionsManager.SaveOptions();
            Assert.True(File.Exists(Path.Combine(Folder, "List1.xml")));
        }
    }
}
