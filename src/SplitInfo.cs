/*
 * Holds the grid-editable parameters of a break check over several strands. These are a permitted
 * break count, a contrast choice and a percent, then filters on gray difference, minimum area,
 * width and height, and dilation sizes applied after the first selection. SplitInfoConverter, set
 * by the TypeConverter attribute, turns it into and out of one text line. DefaultProperty makes
 * enabled the property a grid selects first.
 */
using System.ComponentModel;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// 1号胶导致的窄胶断开
    /// </summary>
    [TypeConverter(typeof(SplitInfoConverter))]
    [DefaultProperty("enabled")]
    [DisplayName("断开检测")]
    public class SplitInfo
    {
        [Category("1基本信息")]
        [Description("启用，是否启用当前缺陷项")]
        [DisplayName("启用")]
        [Browsable(true)]
        public bool enabled { get; set; }

        /// <summary>
        /// imgchannel and imgSpace are the only properties SplitInfoConverter leaves out of its
        /// text, so its ConvertFrom never assigns them.
        /// </summary>
        [Category("1基本信息")]
        [Description("检测通道1~3,指相机第n次拍到的照片")]
        [DisplayName("检测通道")]
        public int imgchannel { get; set; } = 1;

        [Category("1基本信息")]
        [Description("如果是彩色图片，则区分颜色空间")]
        [DisplayName("图片空间")]
        public ImageSpace imgSpace { get; set; } = ImageSpace.原始;

        [Category("1基本信息")]
        [Description("区域转换的模板序号0~1")]
        [DisplayName("模板序号")]
        [Browsable(true)]
        public int modelChannel { get; set; } = 1;

        [Category("1基本信息")]
        [Description("允许多条金丝总的断开最大数量。越大越宽松")]
        [DisplayName("断开数")]
        [Browsable(true)]
        public int splitCount{ get; set; }

        [Category("1基本信息")]
        [Description("代表按此算法检出时的缺陷类型")]
        [DisplayName("缺陷类型")]
        [Browsable(true)]
        public int defectID { get; set; }

        [Category("1基本信息")]
        [Description("代表按此算法检出时的缺陷类型")]
        [DisplayName("缺陷名称")]
        [Browsable(true)]
        [ReadOnly(true)]
        public string defectClass { get; set; }

        [Category("1基本信息")]
        [Description("Fingure 为白色，则选择白缺陷反之则选择黑缺陷")]
        [DisplayName("对比度")]
        [Browsable(true)]
        public DefectContrast contrast { get; set; } = DefectContrast.亮瑕疵;

        /// <summary>
        /// The class does not check the 1~100 range from the description; any double is stored, and
        /// the default is 0.
        /// </summary>
        [Category("1基本信息")]
        [Description("预防两头断，个数没差情况。1~100越大越严格")]
        [DisplayName("比例")]
        [Browsable(true)]
        public double percent { get; set; }

        [Category("1筛选信息")]
        [Description("金丝与周围环境的灰度差。越大越严格")]
        [DisplayName("灰度差")]
        [Browsable(true)]
        public double threshold { get; set; }

        [Category("1筛选信息")]
        [Description("面积大于此值才筛选为金丝的一部分。越大越严格")]
        [DisplayName("最小面积")]
        [Browsable(true)]
        public double area { get; set; }

        [Category("1筛选信息")]
        [Description("宽度大于此值才筛选为金丝的一部分。越大越严格")]
        [DisplayName("最小宽度")]
        [Browsable(true)]
        public double width { get; set; }

        [Category("1筛选信息")]
        [Description("高度大于此值才筛选为金丝的一部分。越大越严格")]
        [DisplayName("最小高度")]
        [Browsable(true)]
        public double height { get; set; }

        /// <summary>
        /// dilaWidth and dilaHeight are ints while the other size filters are doubles; the
        /// converter writes them with plain ToString and reads them with int.Parse.
        /// </summary>
        [Category("1筛选信息")]
        [Description("初选后按此值进行膨胀，防止误判。越大越宽松")]
        [DisplayName("扩张宽度")]
        [Browsable(true)]
        public int dilaWidth { get; set; }

        [Category("1筛选信息")]
        [Description("初选后按此值进行膨胀，防止误判。越大越宽松")]
        [DisplayName("扩张高度")]
        [Browsable(true)]
        public int dilaHeight { get; set; }
    }
}
