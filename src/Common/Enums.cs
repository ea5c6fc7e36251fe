namespace Sense.Algorithm.Chip
{
    //图片空间
    public enum ImageSpace { 原始 }

    //缺陷对比度
    public enum DefectContrast { 暗瑕疵, 亮瑕疵 }

    //多通道判断逻辑
    public enum LogicType { 不判断 }

    //动态方法类型：Mean—均值法，Median—中值法，Gray—灰度形态法，Standard—标准差法
    public enum FunType { Mean, Median, Gray, Standard }

    //特征筛选判断条件
    public enum ConditionType { 满足任意一个 }

    //区域查找范围类型
    public enum RegionType { 无角度矩形, 有角度矩形 }

    //区域分割方式，默认固定
    public enum RegionSegType { 固定 }

    //区域所检测的瑕疵种类
    public enum InspectType { 普通瑕疵, 特殊瑕疵 }

    //区域组合类型
    public enum GroupType { 不作处理 }

    //边界方向
    public enum EdgeDir { 水平, 垂直 }

    //边界极性
    public enum EdgePolarity { 白到黑, 黑到白 }

    //边界选择
    public enum SelectType { 第一个 }

    //测量类型，0-圆形直径，1-平行边距离
    public enum MeaShapeType { 圆直径, 平行边距离 }

    //相机品牌,Basler-巴斯勒，Mvs-海康，Viewer-大华
    public enum CamType { Basler, Mvs, Viewer }

    //触发模式，Continue-连续采集，Inspect-硬触发，Software-软触发
    public enum TrigMode { Continue, Inspect, Software }

    //NG图片格式
    public enum NGPartten { jpg }

    //NG图片保存方式
    public enum SaveNGType { 区分Title }

    //NG图片保存通道
    public enum SaveNGMode { channel123 }
}
