/*
 * Saves objects of any type T to XML files and loads them back with XmlSerializer, with or without
 * a default namespace. The write methods create or truncate the target file, and the read methods
 * open it and cast the result. The class keeps no state between calls.
 */
using System.IO;
using System.Xml.Serialization;

namespace Sense.Algorithm.Chip
{
    public class APSerializer
    {
        /// <summary>
        /// 序列化,带命名空间
        /// </summary>
        /// <typeparam name="T">类</typeparam>
        /// <param name="obj">实例化对象</param>
        /// <param name="filePath">保存文件路径</param>
        /// <param name="nameSpace">命名空间</param>
        public static void XmlSerialize<T>(T obj, string filePath, string nameSpace)
        {
            // The namespace given here becomes the default namespace of the elements written, so
            // reading the file back needs the overload given the same value.
            XmlSerializer ser = new XmlSerializer(typeof(T), nameSpace);
            // FileMode.Create overwrites any existing file at this path rather than appending.
            using (FileStream fs = new FileStream(filePath, FileMode.Create))
            {
                StreamWriter writer = new StreamWriter(fs);
                ser.Serialize(writer, obj);
            }
        }


        /// <summary>
        /// 反序列化，带命名空间
        /// </summary>
        /// <typeparam name="T">类</typeparam>
        /// <param name="filePath">文件路径</param>
        /// <param name="nameSpace">命名空间</param>
        public static T XmlDeserialize<T>(string filePath, string nameSpace)
        {
            using (StreamReader sr = new StreamReader(filePath))
            {
                XmlSerializer xz = new XmlSerializer(typeof(T), nameSpace);
                // Deserialize returns object, so the cast to T is needed; a root element that does
                // not match T raises an exception.
                return (T)xz.Deserialize(sr);
            }
        }


        /// <summary>
        /// 序列化，不带命名空间
        /// </summary>
        /// <typeparam name="T">类</typeparam>
        /// <param name="obj">实例化对象</param>
        /// <param name="filePath">文件路径</param>
        public static void XmlSerialize<T>(T obj, string filePath)
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));
            using (FileStream fs = new FileStream(filePath, FileMode.Create))
            {
                StreamWriter writer = new StreamWriter(fs);
                ser.Serialize(writer, obj);
            }
        }


        /// <summary>
        /// 反序列化，不带命名空间
        /// </summary>
        /// <typeparam name="T">类</typeparam>
        /// <param name="filePath">文件路径</param>
        public static T XmlDeserialize<T>(string filePath)
        {
            // Without a namespace, this reads files written by the matching namespace-free
            // XmlSerialize overload.
            using (StreamReader sr = new StreamReader(filePath))
            {
                XmlSerializer xz = new XmlSerializer(typeof(T));
                return (T)xz.Deserialize(sr);
            }
        }
    }
}
