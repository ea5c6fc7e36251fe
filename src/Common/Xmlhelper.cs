/*
 * ReadSettings returns APSerializer.XmlDeserialize's result for the path unchanged.
 */
namespace Sense.Algorithm.Chip
{
    public static class Xmlhelper
    {
        //读取XML设置文件
        public static T ReadSettings<T>(string path)
        {
            return APSerializer.XmlDeserialize<T>(path);
        }
    }
}
