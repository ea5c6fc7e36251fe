/*
 * Describes one product recipe: identity fields, template-matching and cropping or stitching
 * parameters shown in a PropertyGrid, lists of match results and regions, and the defect class
 * list NGClasses. The methods are linear lookups. GetPos searches Positions by id, and the rest
 * search NGClasses by ID, name, level or a name fragment. When nothing matches they return null,
 * 0, 其他 or a fixed color string. OKClassID feeds GetDefectByLevel, which uses it to skip the OK
 * class.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// Makes the grid select id by default when a ProductInfo is shown.
    /// </summary>
    [DefaultProperty("id")]
    [DisplayName("产品信息")]
    public class ProductInfo
    {
        [Category("1产品信息")]
        [Description("产品序号，只读且唯一")]
        [DisplayName("产品序号")]
        [ReadOnly(true)]
        [Browsable(true)]
        public int id { get; set; }
        /// <summary>
        /// Hidden from the grid and has no initializer, so it stays null until assigned.
        /// </summary>
        [DisplayName("GuID,唯一")]
        [Browsable(false)]
        public string materialID { get; set; }
        [Category("1产品信息")]
        [Description("产品模型，只读且唯一")]
        [DisplayName("产品模型")]
        [ReadOnly(false)]
        [Browsable(true)]
        public string model { get; set; }
        [Category("1产品信息")]
        [Description("产品名称")]
        [DisplayName("产品名称")]
        [Browsable(true)]
        public string name { get; set; }


        //根据工位序号，返回工位信息
        public PositionInfo GetPos(int id)
        {
            // Returns the first PositionInfo in Positions whose id equals the argument, or null
            // when none matches. The parameter id is unrelated to this product's own id property.
            PositionInfo pos = null;
            foreach (PositionInfo pi in this.Positions)
            {
                if (pi.id == id)
                {
                    pos = pi;
                    break;
                }
            }
            return pos;
        }

        [Category("1工位信息")]
        [Description("")]
        [DisplayName("使用AI目标检测")]
        [Browsable(true)]
        public bool AIObjectDetect { get; set; }
        public double RectOffRow { get; set; } = 0;
        public double RectOffCol { get; set; } = 0;
        public bool UseAI { get; set; } = false;
        public bool GrayEnable { get; set; }


        /// <summary>
        /// AINGClasses holds DefectClassAI entries and is separate from NGClasses, which all the
        /// defect lookups below use.
        /// </summary>
        public List<DefectClassAI> AINGClasses { get; set; } = new List<DefectClassAI>();
        public List<PositionInfo> Positions { get; set; } = new List<PositionInfo>();
        public NGPartten Partten { get; set; } = NGPartten.jpg;
        /// <summary>
        /// ImageChannelCount defaults to 1 and is stored apart from ChannelCount, which has no
        /// initializer and so starts at 0. Nothing in this class keeps the two in step.
        /// </summary>
        public int ImageChannelCount { get; set; } = 1;
        public string ImageType { get; set; } = "byte";
        public bool MergeChannel { get; set; } = false;

        ////粗定位参数
        //匹配阈值
        public float match_threshold { get; set; } = 80;
        //匹配下限角度
        public float angle_min { get; set; } = -30;
        //匹配上限角度
        public float angle_max { get; set; } = 30;
        //搜索时的梯度值差
        public float strong_thresh { get; set; } = 40;
        //保存模板的图片和数据
        public List<RegionInfo> Regions { get; set; } = new List<RegionInfo>();
        //保存多通道模板的图片和数据
        public List<List<RegionInfo>> MulRegions { get; set; } = new List<List<RegionInfo>>();

        public int ShmSize { get; set; } = 30000000;

        public MatchInfo RotateMatch { get; set; } = new MatchInfo();
        public MatchInfo RoughMatch { get; set; } = new MatchInfo();
        public MatchInfo MarkMatch { get; set; } = new MatchInfo();
        public List<MatchInfo> MarkMatchs { get; set; } = new List<MatchInfo>();
        public List<MatchInfo> FineMatchs { get; set; } = new List<MatchInfo>();

        public List<double> RegionModelRows { get; set; } = new List<double>();
        public List<double> RegionModelCols { get; set; } = new List<double>();
        public List<double> RegionModelAngles { get; set; } = new List<double>();

        /// <summary>
        /// ModelRows, ModelCols and ModelAngles, like the RegionModel lists above, are independent
        /// lists. Nothing here keeps their lengths equal, so any index-aligned use depends on the
        /// code that fills them.
        /// </summary>
        public List<double> ModelRows { get; set; } = new List<double>();
        public List<double> ModelCols { get; set; } = new List<double>();
        public List<double> ModelAngles { get; set; } = new List<double>();
        public List<double> SerchScores { get; set; } = new List<double>();


        [Category("2定位参数")]
        [DisplayName("缩放比例")]
        [Description("模板匹配降采样比例,值越大缩放越严重,建议值2,4,8")]
        [ReadOnly(false)]
        [Browsable(true)]
        public int ResizeRate { get; set; } = 1;

        [Category("2定位参数")]
        [DisplayName("模板通道")]
        [Description("模板匹配采用某通道图片")]
        [ReadOnly(false)]
        [Browsable(true)]
        public int model_channel { get; set; } = 0;

        [Category("2定位参数")]
        [DisplayName("检测通道数")]
        [Description("一共拍多少次照片")]
        [ReadOnly(false)]
        [Browsable(true)]
        public int ChannelCount { get; set; }

        /// <summary>
        /// Defaults to true, unlike most flags in this class, which default to false.
        /// </summary>
        [Category("2定位参数")]
        [DisplayName("多通道模板")]
        [Description("是否启用多通道模板匹配")]
        [ReadOnly(false)]
        [Browsable(true)]
        public bool mul_model_channel { get; set; } = true;

        //每个区域的位置信息
        public List<bool> LightModelEnables { get; set; } = new List<bool>();

        /// <summary>
        /// Most sizes in this category have no initializer and start at 0; only SBDisX and SBDisY
        /// default to 10.
        /// </summary>
        [Category("3切割拼接参数")]
        [DisplayName("晶粒间距X")]
        [Description("晶粒中心间距X(像素)")]
        [Browsable(true)]
        public int DistanceX { get; set; }

        [Category("3切割拼接参数")]
        [DisplayName("晶粒间距Y")]
        [Description("晶粒中心间距Y(像素)")]
        [Browsable(true)]
        public int DistanceY { get; set; }

        [Category("3切割拼接参数")]
        [DisplayName("晶粒宽度")]
        [Description("晶粒显示到界面的宽度")]
        [Browsable(true)]
        public int WaferWidth { get; set; }

        [Category("3切割拼接参数")]
        [DisplayName("晶粒高度")]
        [Description("晶粒显示到界面的高度")]
        [Browsable(true)]
        public int WaferHeight { get; set; }
        [Category("3切割拼接参数")]
        [DisplayName("双胞最小宽度")]
        [Description("计算双胞时小于此值认为是双胞")]
        [Browsable(true)]
        public int WaferSBWidthDown { get; set; }

        [Category("3切割拼接参数")]
        [DisplayName("双胞最小高度")]
        [Description("计算双胞时小于此值认为是双胞")]
        [Browsable(true)]
        public int WaferSBHeightDown { get; set; }
        [Category("3切割拼接参数")]
        [DisplayName("双胞判断")]
        [Description("是否根据距离去除双胞误判")]
        [Browsable(true)]
        public bool SBDisJudge { get; set; } = false;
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

        [Category("3切割拼接参数")]
        [DisplayName("小图高度")]
        [Description("切割保存的小图高度，和AI共用")]
        [Browsable(true)]
        public int CropHeight { get; set; }

        [Category("3切割拼接参数")]
        [DisplayName("小图宽度")]
        [Description("切割保存的小图宽度，和AI共用")]
        [Browsable(true)]
        public int CropWidth { get; set; }

        [Category("3切割拼接参数")]
        [DisplayName("大图宽度")]
        [Description("大图宽度，和AI共用")]
        [Browsable(true)]
        public int ShmWidth { get; set; }

        [Category("3切割拼接参数")]
        [DisplayName("大图高度")]
        [Description("大图高度，和AI共用")]
        [Browsable(true)]
        public int ShmHeight { get; set; }

        [Category("3切割拼接参数")]
        [DisplayName("重叠宽度")]
        [Description("拼接时相邻两张照片的重叠区域Column")]
        [Browsable(true)]
        public int OverlapWidth { get; set; }
        [Category("3切割拼接参数")]
        [DisplayName("重叠高度")]
        [Description("拼接时相邻两张照片的重叠区域Row")]
        [Browsable(true)]
        public int OverlapHeight { get; set; }

        [Category("3切割拼接参数")]
        [DisplayName("扫描行数")]
        [Description("大图的扫描拍照行数")]
        [Browsable(true)]
        public int ScanRows { get; set; }

        [Category("3切割拼接参数")]
        [DisplayName("扫描列数")]
        [Description("大图的扫描拍照列数")]
        [Browsable(true)]
        public int ScanCols { get; set; }

        /// <summary>
        /// Stored independently; nothing here derives it from ScanRows and ScanCols, so all three
        /// must be set consistently by whoever edits them.
        /// </summary>
        [Category("3切割拼接参数")]
        [DisplayName("大图数量")]
        [Description("大图的扫描拍照总数")]
        [Browsable(true)]
        public int ScanCount { get; set; }

        //判断是否启用降图检测，有些大图降低检测准确率，所以只查看层图检测结果
        public bool IsReduceSave { get; set; }


        public int MarkClassID()
        {
            // Returns the ID of the first class whose DefectName contains Mark点 anywhere, or 0
            // when no class does.
            int ClassMark = 0;
            foreach (DefectClass dc in this.NGClasses)
            {
                if (dc.DefectName.Contains("Mark点"))
                {
                    ClassMark = dc.ID;
                    break;
                }
            }
            return ClassMark;
        }

        public int OKClassID()
        {
            // Matches DefectName exactly against four OK labels (OK, 良品, 合格, 正常). The first hit
            // wins, and 0 means none was found.
            int ClassOK = 0;
            foreach (DefectClass dc in this.NGClasses)
            {
                if (dc.DefectName == "OK" || dc.DefectName == "良品" || dc.DefectName == "合格" || dc.DefectName=="正常")
                {
                    ClassOK = dc.ID;
                    break;
                }
            }
            return ClassOK;
        }

        public int ShuangBaoID()
        {
            // The loop has no break, so when several names contain 双胞 the last one's ID is
            // returned; it returns 0 when none does.
            int ClassShuangBao = 0;
            foreach (DefectClass dc in this.NGClasses)
            {
                if (dc.DefectName!="" && dc.DefectName.Contains("双胞"))
                {
                    ClassShuangBao = dc.ID;
                }
            }
            return ClassShuangBao;
        }
        //模板缩放比例,降一定的采样，不用一直处于2个阈值判断位置
        public double ModelZoomSize { get; set; } = 0.8;

        //搜索时的阈值，用于设置装配型号的结果
        public double ModelZoomScore = 0.9;

        //最终的检测结果-例如：双胞、LED色差、压伤、防静电、过腐蚀过蒙、异常、崩晶、未刻开
        public List<DefectClass> NGClasses { get; set; } = new List<DefectClass>();

        //模板匹配的模式，0-小图模板匹配，1-小图区域匹配模板
        public int MatchType = 0;
        public SaveNGType SaveType { get; set; } = SaveNGType.区分Title;
        public SaveNGMode SaveMode { get; set; } = SaveNGMode.channel123;

        //防止保存时取IDnull时出错
        public string GetNGClassName(int id)
        {
            // When no class has the ID, the default 其他 is returned instead of null.
            string Name = "其他";
            foreach (DefectClass dc in NGClasses)
            {
                if (dc.ID == id)
                {
                    Name = dc.DefectName;
                    break;
                }
            }
            return Name;
        }

        public DefectClass GetDefectByLevel(int id)
        {
            // Matches on NGLevel, not ID, and skips the OK class. For example, if the OK class and
            // another class both have NGLevel 0, GetDefectByLevel(0) returns the other one.
            // OKClassID is called again for each class examined, rescanning NGClasses each time.
            // It returns 0 when no OK class exists, and in that case a class with ID 0 is skipped.
            DefectClass defect = null;
            foreach (DefectClass dc in NGClasses)
            {
                if (dc.NGLevel == id && dc.ID!=OKClassID())
                {
                    defect = dc;
                    break;
                }
            }
            return defect;
        }

        public DefectClass GetDefectByName(string name)
        {
            // Compares DefectName with ==, an exact ordinal match, and returns the first hit or
            // null.
            DefectClass defect = null;
            foreach (DefectClass dc in NGClasses)
            {
                if (dc.DefectName == name)
                {
                    defect = dc;
                    break;
                }
            }
            return defect;
        }

        public DefectClass GetDefectByID(int id)
        {
            // Returns the first class with this ID, or null. GetNGClassName and GetNGClassColor
            // repeat this scan but return defaults instead of null.
            DefectClass defect = null;
            foreach (DefectClass dc in NGClasses)
            {
                if (dc.ID == id)
                {
                    defect = dc;
                    break;
                }
            }
            return defect;
        }

        public string GetNGClassColor(int id)
        {
            // Falls back to this hex color string when no class has the ID, so the result is null
            // only if a matching class's Color is null.
            string Color = "#00CC00";
            foreach (DefectClass dc in NGClasses)
            {
                if (dc.ID == id)
                {
                    Color = dc.Color;
                    break;
                }
            }
            return Color;
        }

        public string xmlName { get; set; }

        //库房专用
        [Browsable(false)]
        public string test1 { get; set; } = "null";

    }
}
