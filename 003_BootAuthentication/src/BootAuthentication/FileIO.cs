/*
 * Reads and writes an object of any XML-serializable type as a file with XmlSerializer. Both
 * methods swallow every exception, so callers never see I/O or format errors.
 */
using System.IO;
using System.Xml.Serialization;

namespace BootAuthentication
{
    public class FileIO
    {
        public static T LoadXML<T>(string filePath) where T : new()
        {
            // This default instance is what LoadXML returns when the file is missing or
            // unreadable, or its XML does not fit T, because the empty catch keeps it.
            T data = new T();
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (StreamReader sr = new StreamReader(filePath))
                {
                    data = (T)serializer.Deserialize(sr);
                }
            }
            catch
            {
            }
            return data;
        }
        public static void SaveXML<T>(string filePath, ref T data)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    serializer.Serialize(sw, data);
                }
            }
            catch { }
        }
    }
}
