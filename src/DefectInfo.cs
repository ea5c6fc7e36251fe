/*
 * Holds the tunable settings for one blob-defect check as a plain bag of auto-properties, with no
 * logic of its own. The System.ComponentModel attributes decide how a PropertyGrid-style editor
 * shows each value. Category groups the rows, DisplayName and Description give the caption and
 * help text, Browsable(false) hides a row, and ReadOnly(true) blocks editing in the grid while
 * leaving the setter open to code. Initializers give a new instance its starting values. Every
 * property without one starts at its type's default: zero, false, null, or the enum value zero.
 */
using System.ComponentModel;
namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// TypeDescriptor.GetConverter returns the converter named here for any DefectInfo, so a grid
    /// that expands or converts the object goes through it. DefaultProperty makes id the row a grid
    /// selects first when an instance is shown.
    /// </summary>
    [TypeConverter(typeof(DefectInfoConverter)),
        DefaultPropertyAttribute("id"),
        Description("缺陷参数"),
        DisplayName("Blob缺陷信息")]
    public class DefectInfo
    {
        /// <summary>
        /// ReadOnly(true) only stops edits in the grid, and code can still assign id. Nothing in
        /// this class enforces uniqueness across instances, so whoever creates them has to keep it.
        /// The leading digit in each Category string makes the grid's alphabetical category sort
        /// list the groups from 1 to 6.
        /// </summary>
        [Category("1基本信息"), Description("缺陷序号，只读且唯一"), DisplayName("序号"), ReadOnly(true), Browsable(true)]
        public int id { get; set; }

        [Category("1基本信息"), Description("启用静态，是否使用绝对灰度方式检测"), DisplayName("启用静态")]
        public bool enabled { get; set; }

        /// <summary>
        /// Starts at 1 rather than 0. No setter here checks a range, so any int is stored as given.
        /// </summary>
        [Category("1基本信息"), Description("区域转换的模板序号0~1"), DisplayName("模板序号")]
        public int modelChannel { get; set; } = 1;

        [Category("1基本信息"), Description("检测通道1~4,指相机第n次拍到的照片"), DisplayName("检测通道")]
        public int imgchannel { get; set; } = 1;

        /// <summary>
        /// Hidden from the grid, so only code can change it.
        /// </summary>
        [BrowsableAttribute(false), Category("1基本信息"), Description("对应要检测区域编号,不可轻易修改"), DisplayName("区域编号")]
        public int regionid { get; set; }

        [Category("1基本信息"), Description("代表按此算法检出时的缺陷类型"), DisplayName("缺陷类型")]
        public int defectID { get; set; }

        /// <summary>
        /// Read-only in the grid and has no initializer, so it is null until code assigns it.
        /// </summary>
        [Category("1基本信息"), Description("代表按此算法检出时的缺陷类型"), DisplayName("缺陷名称"), ReadOnly(true), Browsable(true)]
        public string defectClass { get; set; }

        /// <summary>
        /// No initializer, so a new instance holds the DefectContrast value zero.
        /// </summary>
        [Category("1基本信息"), Description("要检测的缺陷是暗或亮"), DisplayName("缺陷对比")]
        public DefectContrast contrast { get; set; }

        [Category("1基本信息"), Description("如果是彩色图片，则区分颜色空间"), DisplayName("图片空间")]
        public ImageSpace imgSpace { get; set; } = ImageSpace.原始;

        /// <summary>
        /// A new instance has lower bound 5 and upper bound 250. The setters do not keep the lower
        /// bound below the upper one, so an editor can invert them.
        /// </summary>
        [Category("2静态方法"), Description("灰度下限"), DisplayName("灰度下限")]
        public long thresholddown { get; set; } = 5;

        [Category("2静态方法"), Description("灰度上限"), DisplayName("灰度上限")]
        public long thresholdup { get; set; } = 250;

        /// <summary>
        /// Hidden and without an initializer, so it stays 0 unless code sets it.
        /// </summary>
        [BrowsableAttribute(false), Category("2静态方法"), Description("灰度下限"), DisplayName("静态阈值")]
        public long threshold { get; set; }

        /// <summary>
        /// This flag and the three linear-bound properties below are all hidden, and both flags
        /// start false, so the grid never shows this set.
        /// </summary>
        [Category("2静态方法"), Description("是否启用灰度不均匀补偿"), DisplayName("线性灰度下限启用"), Browsable(false)]
        public bool thredown1enabled { get; set; } = false;

        [Category("2静态方法"), Description("灰度上限，灰度不均时使用"), DisplayName("线性灰度下限"), Browsable(false)]
        public long thresholddown1 { get; set; } = 5;

        [Category("2静态方法"), Description("是否启用灰度不均匀补偿"), DisplayName("线性灰度上限启用"), Browsable(false)]
        public bool threup1enabled { get; set; } = false;

        /// <summary>
        /// Unlike thresholddown1, which starts at 5, this has no initializer and starts at 0.
        /// </summary>
        [BrowsableAttribute(false), Category("2静态方法"), Description("灰度上限，灰度不均时使用"), DisplayName("线性灰度上限")]
        public long thresholdup1 { get; set; }

        /// <summary>
        /// Both width and height are hidden doubles that start at 0.
        /// </summary>
        [BrowsableAttribute(false), Category("2静态方法"), Description("宽度大于此值被选出"), DisplayName("宽度")]
        public double width { get; set; }

        [BrowsableAttribute(false), Category("2静态方法"), Description("高度大于此值被选出"), DisplayName("高度")]
        public double height { get; set; }

        /// <summary>
        /// With areaUp at 999999 and area at 0, a fresh instance puts the two area bounds far
        /// apart, so nearly every area lies between them.
        /// </summary>
        [Category("2静态方法"), Description("面积大于此值被选出"), DisplayName("面积上限")]
        public double areaUp { get; set; } = 999999;

        [Category("2静态方法"), Description("面积大于此值被选出"), DisplayName("面积下限")]
        public double area { get; set; }

        /// <summary>
        /// The per-blob minimums for ratio, sum and count (areaScalearea, areaAddarea, num1area)
        /// are ints that start at 0, while their main limits are doubles or ints with their own
        /// defaults.
        /// </summary>
        [Category("2静态方法"), Description("判断面积比例时单颗面积需大于此值"), DisplayName("比例之最小面积")]
        public int areaScalearea { get; set; } = 0;

        [Category("2静态方法"), Description("面积比例大于此值被选出"), DisplayName("面积比例")]
        public double areaScale { get; set; } = 25;

        /// <summary>
        /// Starts at 0, the same default as an unset regionid.
        /// </summary>
        [Category("2静态方法"), Description("计算面积比例时基准区域ID"), DisplayName("比例区域ID")]
        public int baseRegion { get; set; } = 0;

        [Category("2静态方法"), Description("判断面积累加时单颗面积需大于此值"), DisplayName("累加之最小面积")]
        public int areaAddarea { get; set; } = 0;

        [Category("2静态方法"), Description("面积累加大于此值被选出"), DisplayName("面积累加")]
        public double areaAdd { get; set; } = 500;

        [Category("2静态方法"), Description("缺陷数量大于此值被选出"), DisplayName("最小数量")]
        public int num1 { get; set; }

        [Category("2静态方法"), Description("判断瑕疵数量时单颗面积需大于此值"), DisplayName("数量之最小面积")]
        public int num1area { get; set; } = 0;

        [Category("2静态方法"), Description("区域边缘缩进，防止误判"), DisplayName("缩进")]
        public int erovalue1 { get; set; }

        /// <summary>
        /// The four logic and difference pairs are numbered by channel 1 to 4. None has an
        /// initializer, so each type starts at the LogicType value zero and each value at 0.
        /// </summary>
        [Category("2静态方法"), Description("多通道判断"), DisplayName("通道1逻辑")]
        public LogicType logicType1 { get; set; }

        [Category("2静态方法"), Description("多通道判断"), DisplayName("通道1差异值")]
        public int logicvalue1 { get; set; }

        [Category("2静态方法"), Description("多通道判断"), DisplayName("通道2逻辑")]
        public LogicType logicType2 { get; set; }

        [Category("2静态方法"), Description("多通道判断"), DisplayName("通道2差异值")]
        public int logicvalue2 { get; set; }

        [Category("2静态方法"), Description("多通道判断"), DisplayName("通道3逻辑")]
        public LogicType logicType3 { get; set; }

        [Category("2静态方法"), Description("多通道判断"), DisplayName("通道3差异值")]
        public int logicvalue3 { get; set; }

        [Category("2静态方法"), Description("多通道判断"), DisplayName("通道4逻辑")]
        public LogicType logicType4 { get; set; }

        [Category("2静态方法"), Description("多通道判断"), DisplayName("通道4差异值")]
        public int logicvalue4 { get; set; }

        /// <summary>
        /// Starts false, so the dynamic group is off in a new instance while its values still carry
        /// defaults.
        /// </summary>
        [Category("3动态方法"), Description("是否开启动态检测(耗时)"), DisplayName("启用动态")]
        public bool funenable { get; set; }

        /// <summary>
        /// Starts at 12, and unlike the static bounds it is a single value, not a lower and upper
        /// pair.
        /// </summary>
        [Category("3动态方法"), Description("灰度差,标准值为12，调大宽松"), DisplayName("动态阈值")]
        public long threfun { get; set; } = 12;

        [Category("3动态方法"), Description("动态方法的类型，Mean—均值法，Median—中值法，Gray—灰度形态法，Standard—标准差法"), DisplayName("方法类型")]
        public FunType funtype { get; set; }

        /// <summary>
        /// matrixwidth and matrixheight have no initializer, so both start at 0 until set.
        /// </summary>
        [Category("3动态方法"), Description("预处理滤波器宽度"), DisplayName("矩阵宽度")]
        public int matrixwidth { get; set; }

        [Category("3动态方法"), Description("预处理滤波器高度"), DisplayName("矩阵高度")]
        public int matrixheight { get; set; }

        [BrowsableAttribute(false), Category("3动态方法"), Description("缺陷宽度大于此值被选出"), DisplayName("宽度")]
        public double widthfun { get; set; }

        [BrowsableAttribute(false), Category("3动态方法"), Description("缺陷高度大于此值被选出"), DisplayName("高度")]
        public double heightfun { get; set; }

        [Category("3动态方法"), Description("缺陷面积大于此值被选出"), DisplayName("面积下限")]
        public double areafun { get; set; }

        /// <summary>
        /// Its Category string is 2静态方法, so the grid lists it in the static group. Its DisplayName
        /// matches areaScalearea, so the two rows read alike there. The same holds for
        /// areafunAddarea and num2area.
        /// </summary>
        [Category("2静态方法"), Description("判断面积比例时单颗面积需大于此值"), DisplayName("比例之最小面积")]
        public int areafunScalearea { get; set; } = 0;

        [Category("3动态方法"), Description("面积比例大于此值被选出"), DisplayName("面积比例")]
        public double areafunScale { get; set; } = 25;

        [Category("2静态方法"), Description("判断面积累加时单颗面积需大于此值"), DisplayName("累加之最小面积")]
        public int areafunAddarea { get; set; } = 0;

        [Category("3动态方法"), Description("面积累加大于此值被选出"), DisplayName("面积累加")]
        public double areafunAdd { get; set; } = 500;

        [Category("3动态方法"), Description("缺陷个数大于此值被选出"), DisplayName("最小数量")]
        public int num2 { get; set; }

        [Category("2静态方法"), Description("判断瑕疵数量时单颗面积需大于此值"), DisplayName("数量之最小面积")]
        public int num2area { get; set; } = 0;

        [Category("3动态方法"), Description("区域边缘缩进，防止误判"), DisplayName("缩进")]
        public int erovalue2 { get; set; }

        /// <summary>
        /// Hidden and starts false, so only code can turn it on.
        /// </summary>
        [BrowsableAttribute(false), Category("3动态方法"), Description("是否将检测区域的周围区域填充为平均灰度"), DisplayName("是否填充")]
        public bool isfill { get; set; }

        /// <summary>
        /// closevalue and openvalue are doubles with no initializer, so both start at 0.
        /// </summary>
        [Category("4缺陷处理"), Description("按此像素大小对相邻缺陷连接"), DisplayName("缺陷连接")]
        public double closevalue { get; set; }

        [Category("4缺陷处理"), Description("按此像素大小对相邻缺陷断开"), DisplayName("缺陷断开")]
        public double openvalue { get; set; }

        /// <summary>
        /// Starts at ConditionType.满足任意一个. Any other choice must be set explicitly.
        /// </summary>
        [Category("5特征筛选"), Description("判断条件"), DisplayName("判断条件")]
        public ConditionType Condition { get; set; } = ConditionType.满足任意一个;

        /// <summary>
        /// Every enable flag in group 5 starts true, so a new instance has all eleven feature
        /// checks switched on. The last one is named Dis_devEnabled rather than ending in Enable.
        /// </summary>
        [Category("5特征筛选"), Description("是否进行圆满度判断"), DisplayName("圆满度启用")]
        public bool RoundnessEnable { get; set; } = true;

        [Category("5特征筛选"), Description("圆满度Roundness下限"), DisplayName("圆满度下限")]
        public double RoundnessDown { get; set; } = 0;

        /// <summary>
        /// Roundness runs from 0 to 2000 by default, while compactness has the larger upper default
        /// of 3000.
        /// </summary>
        [Category("5特征筛选"), Description("圆满度Roundness上限"), DisplayName("圆满度上限")]
        public double RoundnessUp { get; set; } = 2000;

        [Category("5特征筛选"), Description("是否进行紧密度判断"), DisplayName("紧密度启用")]
        public bool CompactnessEnable { get; set; } = true;

        [Category("5特征筛选"), Description("紧密度Compactness下限"), DisplayName("紧密度下限")]
        public double CompactnessDown { get; set; } = 0;

        [Category("5特征筛选"), Description("紧密度Compactness上限"), DisplayName("紧密度上限")]
        public double CompactnessUp { get; set; } = 3000;

        [Category("5特征筛选"), Description("是否进行空洞数判断"), DisplayName("空洞数启用")]
        public bool HolenumEnable { get; set; } = true;

        /// <summary>
        /// The hole count bounds are doubles even though a count is whole, so fractional limits are
        /// accepted as set.
        /// </summary>
        [Category("5特征筛选"), Description("空洞数hole_num下限"), DisplayName("空洞数下限")]
        public double HolenumDown { get; set; } = 0;

        [Category("5特征筛选"), Description("空洞数hole_num上限"), DisplayName("空洞数上限")]
        public double HolenumUp { get; set; } = 2000;

        [Category("5特征筛选"), Description("是否进行空洞面积判断"), DisplayName("空洞面积启用")]
        public bool HoleAreaEnable { get; set; } = true;

        [Category("5特征筛选"), Description("空洞面积hole_area下限"), DisplayName("空洞面积下限")]
        public double HoleAreaDown { get; set; } = 0;

        [Category("5特征筛选"), Description("空洞面积hole_area上限"), DisplayName("空洞面积上限")]
        public double HoleAreaUp { get; set; } = 2000;

        [Category("5特征筛选"), Description("是否进行圆度判断"), DisplayName("圆度启用")]
        public bool CircularityEnable { get; set; } = true;

        [Category("5特征筛选"), Description("圆度cirularity下限"), DisplayName("圆度下限")]
        public double CircularityDown { get; set; } = 0;

        /// <summary>
        /// Circularity, Convexty and Rectangularity bounds default to 0 through 1. The other
        /// feature bounds default to upper limits of 2000 or 3000.
        /// </summary>
        [Category("5特征筛选"), Description("圆度cirularity上限"), DisplayName("圆度上限")]
        public double CircularityUp { get; set; } = 1;

        [Category("5特征筛选"), Description("是否进行凸度判断"), DisplayName("凸度启用")]
        public bool ConvextyEnable { get; set; } = true;

        [Category("5特征筛选"), Description("凸度convexty下限"), DisplayName("凸度下限")]
        public double ConvextyDown { get; set; } = 0;

        [Category("5特征筛选"), Description("凸度convexty上限"), DisplayName("凸度上限")]
        public double ConvextyUp { get; set; } = 1;

        [Category("5特征筛选"), Description("是否进行矩形度判断"), DisplayName("矩形度启用")]
        public bool RectangularityEnable { get; set; } = true;

        [Category("5特征筛选"), Description("矩形度rectangularity下限"), DisplayName("矩形度下限")]
        public double RectangularityDown { get; set; } = 0;

        [Category("5特征筛选"), Description("矩形度rectangularity上限"), DisplayName("矩形度上限")]
        public double RectangularityUp { get; set; } = 1;

        [Category("5特征筛选"), Description("是否进行矩形长度判断"), DisplayName("矩形长度启用")]
        public bool Rect2_len1Enable { get; set; } = true;

        [Category("5特征筛选"), Description("矩形长度rect2_len1下限"), DisplayName("矩形长度下限")]
        public double Rect2_len1Down { get; set; } = 0;

        [Category("5特征筛选"), Description("矩形长度rect2_len1上限"), DisplayName("矩形长度上限")]
        public double Rect2_len1Up { get; set; } = 2000;

        [Category("5特征筛选"), Description("是否进行矩形宽度判断"), DisplayName("矩形宽度启用")]
        public bool Rect2_len2Enable { get; set; } = true;

        [Category("5特征筛选"), Description("矩形宽度rect2_len1下限"), DisplayName("矩形宽度下限")]
        public double Rect2_len2Down { get; set; } = 0;

        /// <summary>
        /// Rect2_len2 uses the same 0 to 2000 defaults as Rect2_len1.
        /// </summary>
        [Category("5特征筛选"), Description("矩形宽度rect2_len1上限"), DisplayName("矩形宽度上限")]
        public double Rect2_len2Up { get; set; } = 2000;

        [Category("5特征筛选"), Description("是否进行矩形长宽比判断"), DisplayName("矩形长宽比启用")]
        public bool Rect2_rateEnable { get; set; } = true;

        /// <summary>
        /// The ratio bounds also default to 0 and 2000, so with both lengths in range a new
        /// instance admits almost any ratio.
        /// </summary>
        [Category("5特征筛选"), Description("矩形长宽比rect2_len1/rect2_len2下限"), DisplayName("矩形长宽比")]
        public double Rect2_rateDown { get; set; } = 0;

        [Category("5特征筛选"), Description("矩形长宽比rect2_len1/rect2_len2上限"), DisplayName("矩形长宽比上限")]
        public double Rect2_rateUp { get; set; } = 2000;

        [Category("5特征筛选"), Description("从区域边界到中心的距离的偏差"), DisplayName("中心距偏差")]
        public bool Dis_devEnabled { get; set; } = true;

        [Category("5特征筛选"), Description("从区域边界到中心的距离的偏差"), DisplayName("中心距偏差下限")]
        public double Dis_devDown { get; set; } = 0;

        /// <summary>
        /// All three Dis_dev properties share one Description string, and only the DisplayName
        /// tells the rows apart in the grid.
        /// </summary>
        [Category("5特征筛选"), Description("从区域边界到中心的距离的偏差"), DisplayName("中心距偏差上限")]
        public double Dis_devUp { get; set; } = 2000;

        /// <summary>
        /// Starts false, so none of the group 6 values have any bearing on a new instance until
        /// this is switched on.
        /// </summary>
        [Category("6邻域过滤"), Description("是否启用邻域过滤功能，只对静态面积有效"), DisplayName("邻域过滤")]
        public bool NeiberEnabled { get; set; }

        /// <summary>
        /// A double with no initializer, so the offset starts at 0.
        /// </summary>
        [Category("6邻域过滤"), Description("按照此值离中心点向外移动区域后再判断"), DisplayName("偏移距离")]
        public double OffSetValue { get; set; }

        /// <summary>
        /// NeiberThreDown and NeiberThreUp both start at 0, unlike the static band's 5 and 250, and
        /// they are int rather than long.
        /// </summary>
        [Category("6邻域过滤"), Description("偏移后区域灰度下限"), DisplayName("灰度下限")]
        public int NeiberThreDown { get; set; }

        [Category("6邻域过滤"), Description("偏移后区域灰度上限"), DisplayName("灰度上限")]
        public int NeiberThreUp { get; set; }

        /// <summary>
        /// Starts false, so a new instance does not show the neighbourhood display.
        /// </summary>
        [Category("6邻域过滤"), Description("处理后结果显示转换之后的瑕疵邻域区域"), DisplayName("显示邻域区域")]
        public bool ShowNeiber { get; set; }

    }

}
