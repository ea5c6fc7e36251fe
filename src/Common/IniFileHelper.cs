/*
 * Only stores the given path; construction reads or checks nothing.
 */
namespace Sense.Algorithm.Chip
{
    //INI配置文件，AppCfg 只按路径创建
    public class IniFileHelper
    {
        private readonly string filePath;

        public IniFileHelper(string path)
        {
            filePath = path;
        }
    }
}
