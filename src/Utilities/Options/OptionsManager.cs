using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;

namespace Utilities.Options
{
    /// <summary>
    /// Менеджер настроек программы.
    /// Контракт стандартный:
    /// загрузка настроек: MyOptions.GetOptions&lt;MyOptions&gt;(); или
    ///                    MyOptions.GetOptions&lt;MyOptions&gt;("DifferentName");
    /// сохранение настроек: 
    /// OptionsManager.SaveOptions();
    /// 
    /// <b>Важно!</b> в программе дожно быть объявлен такой класс MyOptions, который будет создавать
    /// эксклюзивные экземпляры класса <b>MyOptions</b>, то есть без множественного наследования.
    /// если нужны именно множественные настройки пользуйтесь <see cref="Utilities.Options.SimpleOptionsList"/>.
    /// В противном случае рискуете загнаться.
    /// </summary>
    public static class OptionsManager
    {
        /// <summary>
        /// Кэш значенный. В зависимости от параметров реализации никогда не удаляется указатель 
        /// на объекты. 
        /// </summary>
        private static Dictionary<string, IOptions> optionsCache = new Dictionary<string, IOptions>();

        /// <summary>
        /// Путь к файлам настроек.
        /// </summary>
        private static readonly string SettingsPath = AppDomain.CurrentDomain.BaseDirectory + @"\XML\";

        /// <summary>
        /// Загружает настройки для программы.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static bool LoadOptions<T>(string fileName)
            where T: IOptions
        {
            // Example: fileName "Main" gives SettingsPath + "Main.xml". A name containing a
            // backslash maps into a subfolder.
            string fullPath = SettingsPath + fileName + ".xml";

            // A missing file caches nothing, so the next GetOptions call checks the disk again.
            if (!File.Exists(fullPath))
                return false;

            using (StreamReader reader = new StreamReader(fullPath, Encoding.UTF8))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));

                // Unlike XmlSerializableBase, read and deserialize errors are not caught and reach
                // the caller.
                IOptions options = (IOptions)serializer.Deserialize(reader);
                if (!optionsCache.ContainsKey(fileName))
                {
                    optionsCache.Add(fileName, options);
                }
                else
                {
                    optionsCache[fileName] = options;
                }
            }
            return true;
        }

        /// <summary>
        /// Сохраняет объект с опциями в кэш.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="newOptions"></param>
        public static void SaveOptions(string fileName, IOptions newOptions)
        {
            // Without a name, the key is the runtime type name. SimpleOptionsList is refused
            // because all its instances would share that one key and file.
            if (fileName == null)
            {
                if (newOptions is SimpleOptionsList)
                {
                    throw new NotSupportedException("Нельзя сохранять класс SimpleOptionsList без явного " +
                                       "указания имени файла.");
                }
                // Name is not namespace-qualified, so two types with the same short name share an
                // entry.
                fileName = newOptions.GetType().Name;
            }

            // Only the cache changes here; nothing is written until the parameterless SaveOptions
            // runs.
            if (optionsCache.ContainsKey(fileName))
            {
                optionsCache[fileName] = newOptions;
            }
            else
            {
                optionsCache.Add(fileName, newOptions);
            }
        }

        /// <summary>
        /// Сохраняет объект с опциями в кэш.
        /// </summary>
        /// <param name="newOptions"></param>
        public static void SaveOptions(IOptions newOptions)
        {
            if (newOptions is SimpleOptionsList)
            {
                throw new NotSupportedException("Нельзя сохранять класс SimpleOptionsList без явного " +
                                   "указания имени файла.");
            }

            // This key matches GetOptions<T>() only when T is exactly the runtime type.
            SaveOptions(newOptions.GetType().Name, newOptions);
        }

        /// <summary>
        /// Сохраняет конфигурацию в файл. 
        /// Конфигурационнные файлы сохраняются в <see cref="SettingsPath"/>
        /// И именуются в соответствии с именем типа, который участвует при сохранении и загрузке данных.
        /// </summary>
        public static void SaveOptions()
        {
            foreach (KeyValuePair<string, IOptions> kv in optionsCache)
            {
                // The key may contain subfolders, so the folder of each target file is created
                // first.
                if (!Directory.Exists(Path.GetDirectoryName(SettingsPath + kv.Key)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(SettingsPath + kv.Key));
                }

                // Every cached entry is rewritten, loaded or not. An exception stops the remaining
                // entries from being saved.
                using (StreamWriter writer = new StreamWriter(SettingsPath + kv.Key + ".xml"
                    , false, Encoding.UTF8))
                {
                    // The runtime type decides the XML root, which has to match the T used when
                    // loading it back.
                    XmlSerializer serializer = new XmlSerializer(kv.Value.GetType());
                    serializer.Serialize(writer, kv.Value);
                }
            }
        }

        /// <summary>
        /// Загружает настройки из указанного файла.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static T GetOptions<T>(string fileName)
            where T: class, IOptions
        {
            // загружаем настройки из файла, если это не было сделано ранее.
            if (!optionsCache.ContainsKey(fileName))
            {
                // Null means no file exists. The caller has to build defaults and register them
                // with SaveOptions.
                if (!LoadOptions<T>(fileName))
                {
                    return null;
                }
            }

            // Throws InvalidCastException if this key was cached with a different type.
            return (T)optionsCache[fileName];
        }

        /// <summary>
        /// Загружает настройки из файла, путь где расположены настройки описвается в 
        /// <see cref="Utilities.Options.OptionsManager.SettingsPath"/>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T GetOptions<T>()
            where T: class, IOptions
        {
            // The default file name is the short type name.
            return GetOptions<T>(typeof(T).Name);
        }
    }
}
