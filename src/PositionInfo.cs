/*
 * Holds per-station settings for locating dies, cutting and stitching scanned images, AI classes,
 * defect regions and match steps. Most members are plain properties with defaults, and attributes
 * group some of them in a property grid. Every list and match object is created at construction,
 * so a fresh instance holds empty collections and new objects rather than null.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// DefaultProperty makes the grid select id first when an instance is shown.
    /// </summary>
    [DefaultProperty("id")]
    public class PositionInfo
    {

        [Category("1工位信息")]
        [Description("工位序号，只读且唯一")]
        [DisplayName("工位序号")]
        [ReadOnly(true)]
        [Browsable(true)]
        public int id { get; set; }
        /// <summary>
        /// Properties without a Browsable attribute are still listed by a property grid, under its
        /// default category, because browsable is the default.
        /// </summary>
        public double RectOffRow { get; set; }
        public double RectOffCol { get; set; }

        public bool UseAI { get; set; }

        public int ImageChannelCount { get; set; } = 1;
        public string ImageType { get; set; } = "byte";
        public bool GrayEnable { get; set; }
        public bool MergeChannel { get; set; } = false;

        /// <summary>
        /// Defaults to 80, with an angle range of -30 to 30 and strong_thresh at 40.
        /// </summary>
        public float match_threshold { get; set; } = 80;

        public float angle_min { get; set; } = -30;
        public float angle_max { get; set; } = 30;
        public float strong_thresh { get; set; } = 40;

        /// <summary>
        /// Defaults to 30000000.
        /// </summary>
        public int ShmSize { get; set; } = 30000000;

        /// <summary>
        /// RegionModelRows, RegionModelCols and RegionModelAngles start empty, as do the other
        /// lists that follow them.
        /// </summary>
        public List<double> RegionModelRows { get; set; } = new List<double>();
        public List<double> RegionModelCols { get; set; } = new List<double>();
        public List<double> RegionModelAngles { get; set; } = new List<double>();

        public List<double> ModelRows { get; set; } = new List<double>();
        public List<double> ModelCols { get; set; } = new List<double>();
        public List<double> ModelAngles { get; set; } = new List<double>();
        public List<double> SerchScores { get; set; } = new List<double>();


        public List<bool> LightModelEnables { get; set; } = new List<bool>();


        #region 定位
        [Category("2定位参数")]
        [DisplayName("检测通道数")]
        [Description("一共拍多少次照片")]
        [ReadOnly(false)]
        [Browsable(true)]
        public int ChannelCount { get; set; }

        /// <summary>
        /// Defaults to 1. The Description suggests 2, 4 or 8.
        /// </summary>
        [Category("2定位参数")]
        [DisplayName("缩放比例")]
        [Description("模板匹配降采样比例,值越大缩放越严重,建议值2,4,8")]
        [ReadOnly(false)]
        [Browsable(true)]
        public int ResizeRate { get; set; } = 1;

        /// <summary>
        /// Defaults to 0, whereas imgchannel in BinaryInfo and PVCanLiuInfo defaults to 1.
        /// </summary>
        [Category("2定位参数")]
        [DisplayName("模板通道")]
        [Description("模板匹配采用某通道图片")]
        [ReadOnly(false)]
        [Browsable(true)]
        public int model_channel { get; set; } = 0;

        [Category("2定位参数")]
        [DisplayName("多通道模板")]
        [Description("是否启用多通道模板匹配")]
        [ReadOnly(false)]
        [Browsable(true)]
        public bool mul_model_channel { get; set; } = true;

        #endregion

        #region 图像拆切拼接

        [Category("3切割拼接参数")]
        [DisplayName("晶粒间距X")]
        [Description("晶粒中心间距X(像素)")]
        [Browsable(true)]
        public int DistanceX { get; set; } = 0;

        [Category("3切割拼接参数")]
        [DisplayName("晶粒间距Y")]
        [Description("晶粒中心间距Y(像素)")]
        [Browsable(true)]
        public int DistanceY { get; set; } = 0;

        [Category("3切割拼接参数")]
        [DisplayName("晶粒宽度")]
        [Description("晶粒显示到界面的宽度")]
        [Browsable(true)]
        public int WaferWidth { get; set; } = 0;

        [Category("3切割拼接参数")]
        [DisplayName("晶粒高度")]
        [Description("晶粒显示到界面的高度")]
        [Browsable(true)]
        public int WaferHeight { get; set; } = 0;

        /// <summary>
        /// SBDisJudge and SBEnabled share the display name "双胞判断" in the same category, so in the
        /// grid only their descriptions tell them apart.
        /// </summary>
        [Category("3切割拼接参数")]
        [DisplayName("双胞判断")]
        [Description("是否根据距离去除双胞误判")]
        [Browsable(true)]
        public bool SBDisJudge { get; set; } = false;

        [Category("3切割拼接参数")]
        [DisplayName("双胞最小宽度")]
        [Description("计算双胞时小于此值认为是双胞")]
        [Browsable(true)]
        public int WaferSBWidthDown { get; set; } = 0;

        [Category("3切割拼接参数")]
        [DisplayName("双胞最小高度")]
        [Description("计算双胞时小于此值认为是双胞")]
        [Browsable(true)]
        public int WaferSBHeightDown { get; set; } = 0;

        public double PreThre1 { get; set; } = 100;
        public double PreThre2 { get; set; } = 75;

        [Category("3切割拼接参数")]
        [DisplayName("双胞判断")]
        [Description("是否启用距离判断双胞")]
        [Browsable(true)]
        public bool SBEnabled { get; set; } = false;

        [Category("3切割拼接参数")]
        [DisplayName("双胞判断X")]
        [Description("双胞横向最小距离")]
        [Browsable(true)]
        public int SBDisX { get; set; } = 10;

        [Category("3切割拼接参数")]
        [DisplayName("双胞判断Y")]
        [Description("双胞纵向最小距离")]
        [Browsable(true)]
        public int SBDisY { get; set; } = 10;
        public double DisRate { get; set; } = 0.6;
        public double ModelZoomSize { get; set; } = 0.8;
        /// <summary>
        /// ModelZoomScore and MatchType are public fields rather than properties, so a property
        /// grid, which lists only properties, does not show them.
        /// </summary>
        public double ModelZoomScore = 0.9;
        public int MatchType = 0;

        /// <summary>
        /// The Descriptions say CropHeight and CropWidth, like ShmWidth and ShmHeight, are shared
        /// with the AI side. All four default to 0.
        /// </summary>
        [Category("3切割拼接参数")]
        [DisplayName("小图高度")]
        [Description("切割保存的小图高度，和AI共用")]
        [Browsable(true)]
        public int CropHeight { get; set; } = 0;

        [Category("3切割拼接参数")]
        [DisplayName("小图宽度")]
        [Description("切割保存的小图宽度，和AI共用")]
        [Browsable(true)]
        public int CropWidth { get; set; } = 0;

        [Category("3切割拼接参数")]
        [DisplayName("大图宽度")]
        [Description("大图宽度，和AI共用")]
        [Browsable(true)]
        public int ShmWidth { get; set; } = 0;

        [Category("3切割拼接参数")]
        [DisplayName("大图高度")]
        [Description("大图高度，和AI共用")]
        [Browsable(true)]
        public int ShmHeight { get; set; } = 0;

        [Category("3切割拼接参数")]
        [DisplayName("重叠宽度")]
        [Description("拼接时相邻两张照片的重叠区域Column")]
        [Browsable(true)]
        public int OverlapWidth { get; set; } = 0;
        [Category("3切割拼接参数")]
        [DisplayName("重叠高度")]
        [Description("拼接时相邻两张照片的重叠区域Row")]
        [Browsable(true)]
        public int OverlapHeight { get; set; } = 0;
        /// <summary>
        /// ScanRows, ScanCols and ScanCount default to 0 and are stored independently. Nothing here
        /// ties ScanCount to rows times columns.
        /// </summary>
        [Category("3切割拼接参数")]
        [DisplayName("扫描行数")]
        [Description("大图的扫描拍照行数")]
        [Browsable(true)]
        public int ScanRows { get; set; } = 0;

        [Category("3切割拼接参数")]
        [DisplayName("扫描列数")]
        [Description("大图的扫描拍照列数")]
        [Browsable(true)]
        public int ScanCols { get; set; } = 0;

        [Category("3切割拼接参数")]
        [DisplayName("大图数量")]
        [Description("大图的扫描拍照总数")]
        [Browsable(true)]
        public int ScanCount { get; set; } = 0;


        public bool IsReduceSave { get; set; } = false;


        #endregion

        #region AI
        public List<DefectClassAI> AINGClasses { get; set; } = new List<DefectClassAI>();
        #endregion

        #region 缺陷检测
        public List<RegionInfo> Regions { get; set; } = new List<RegionInfo>();

        /// <summary>
        /// Only the outer list is created here, and any inner lists must be added by the caller.
        /// </summary>
        public List<List<RegionInfo>> MulRegions { get; set; } = new List<List<RegionInfo>>();

        #endregion

        #region 脏点调整

        public MatchInfo RotateMatch { get; set; } = new MatchInfo();

        public MatchInfo RoughMatch { get; set; } = new MatchInfo();
        public MatchInfo MarkMatch { get; set; } = new MatchInfo();

        /// <summary>
        /// MarkMatchs and FineMatchs start empty, unlike RotateMatch, RoughMatch and MarkMatch,
        /// which each start as a new MatchInfo.
        /// </summary>
        public List<MatchInfo> MarkMatchs { get; set; } = new List<MatchInfo>();

        public List<MatchInfo> FineMatchs { get; set; } = new List<MatchInfo>();

        public DarkCrack darkCrack { get; set; } = new DarkCrack();
        #endregion

    }


}
