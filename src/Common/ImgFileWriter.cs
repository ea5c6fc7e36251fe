namespace Sense.Algorithm.Chip
{
    //图片保存器，AppCfg 只创建实例
    public class ImgFileWriter
    {
    }
}
