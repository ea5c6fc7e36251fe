using System.IO;
using System.Xml.Serialization;

namespace Sense.Algorithm.Chip
{
    public static class Xmlhelper
    {
        //读取XML设置文件
        public static T ReadSettings<T>(string path)
        {
            using (StreamReader sr = new StreamReader(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(sr);
            }
        }
    }
}
