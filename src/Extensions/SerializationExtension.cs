using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace TALMEFEN.CsharpHelper.Extensions
{
    /// <summary>
    /// Serialization / Deserialization
    /// </summary>
    public static class SerializationExtension
    {
        /// <summary>
        /// XML Serialization
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="s"></param>
        /// <param name="filePath"></param>
        public static void XmlSerialize<T>(this T s, string filePath) where T : class
        {
            // XmlSerializer needs a public parameterless constructor on T and writes only public
            // read/write members.
            XmlSerializer se = new XmlSerializer(typeof(T));
            // StreamWriter overwrites an existing file; it is closed even if Serialize throws.
            using (StreamWriter w = new StreamWriter(filePath))
            {
                se.Serialize(w, s);
            }
        }

        /// <summary>
        /// XML Serializatoin list
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="s"></param>
        /// <param name="filePath"></param>
        public static void XmlSerialize<T>(this List<T> s, string filePath) where T : class
        {
            // Serializes as List<T> so the root element is the list, and XmlDeserialize on a
            // List<T> can read it back.
            XmlSerializer se = new XmlSerializer(typeof(List<T>));
            using (StreamWriter w = new StreamWriter(filePath))
            {
                se.Serialize(w, s);
            }
        }

        /// <summary>
        /// XML Deserialization
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="s"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static T XmlDeserialize<T>(this T s, string filePath) where T : class
        {
            // A missing file gives null, not an exception; a file that exists but holds bad XML
            // still throws.
            if (!File.Exists(filePath))
            {
                return null;
            }
            // The receiver s is used only to pick T, so a null variable of the right type works as
            // the receiver.
            XmlSerializer se = new XmlSerializer(typeof(T));
            using (StreamReader r = new StreamReader(filePath))
            {
                return (T)se.Deserialize(r);
            }
        }

        /// <summary>
        /// XML Deserialization
        /// For list
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="s"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static List<T> XmlDeserialize<T>(this List<T> s, string filePath) where T : class
        {
            if (!File.Exists(filePath))
            {
                return null;
            }
            // Must use the same List<T> type as the list overload of XmlSerialize, or the root
            // element will not match.
            XmlSerializer se = new XmlSerializer(typeof(List<T>));
            using (StreamReader r = new StreamReader(filePath))
            {
                return (List<T>)se.Deserialize(r);
            }
        }
    }


}
