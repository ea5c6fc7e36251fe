namespace Sense.Algorithm.Chip
{
    //晶圆型号，成员都在 DalvarixTypeConfigs 中
    public class DalvarixType : DalvarixTypeConfigs
    {
    }
}
