using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Utilities.XmlParsing
{
    /// <summary>
    /// Базовый класс для парсинга конфигурационных файлов. Для собственного класса используйте следующие
    /// требования:
    /// 1. класс должен быть помечен атрибутами [Serializable, XmlRoot]
    /// 2. в нем должно быть как минимум public поле Data, которое тоже можно атрибутами помечать при желании        
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class XmlSerializableBase<T>
    {
        /// <summary>
        /// Дефолтная кодировка. Можно поменять при необходимости.
        /// </summary>
        public static Encoding DefaultEncoding = Encoding.UTF8;

        /// <summary>
        /// Экземпляр класса, который будет парситься и сохраняться.
        /// </summary>
        public static T Data;
               
        /// <summary>
        /// Имя файла, куда будет заноситься экземпляр в сериализованном виде.
        /// </summary>
        public static string FileName;

        #region public static void Load()
        /// <summary>
        /// Метод для загрузки данных из файла.
        /// </summary>
        public static void Load()
        {
            // Every failure is swallowed, including a missing file, bad XML or a null FileName.
            // Data then keeps its previous value.
            try
            {
                // The static fields belong to each closed type, so every T has its own Data,
                // FileName and encoding. FileName must be set before Load or Save.
                using (StreamReader reader = new StreamReader(FileName, DefaultEncoding))
                {
                    XmlSerializer parser = new XmlSerializer(typeof(T));
                    Data = (T)parser.Deserialize(reader);
                }
            }
            catch (Exception)
            {
                // обработка не нуждается
            }
        }  
        #endregion

        #region public static void Save()
        /// <summary>
        /// Метод для сохранения данных в файл.
        /// </summary>
        public static void Save()
        {
            // A null Data writes nothing, so an existing file stays as it is.
            if (Data == null)
                return;

            // The file is opened for overwrite, so a failure during Serialize can leave it
            // partly written. Every error reaches the caller.
            using (StreamWriter writer = new StreamWriter(FileName, false, DefaultEncoding))
            {
                XmlSerializer parser = new XmlSerializer(typeof(T));
                parser.Serialize(writer, Data);
                writer.Close();
            }
        }
        #endregion
    }
}
