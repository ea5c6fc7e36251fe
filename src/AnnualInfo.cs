/*
 * Holds the tunable parameters for one defect check, edited in a property grid. The category,
 * display-name and description attributes set how each property is grouped and labelled. The
 * TypeConverter attribute hands whole-object text conversion to AnnualInfoConverter, which writes
 * and reads every property except imgSpace.
 */
using System.ComponentModel;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// 环缺陷-黑空洞
    /// </summary>
    [TypeConverter(typeof(AnnualInfoConverter))]
    public class AnnualInfo
    {
        /// <summary>
        /// enabled and imgchannel use the category "基本信息" while the other basic fields use "1基本信息",
        /// so a property grid lists them as two separate groups.
        /// </summary>
        [Category("基本信息")]
        [Description("是否启用，")]
        [DisplayName("启用")]
        [Browsable(true)]
        public bool enabled { get; set; }

        [Category("基本信息")]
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
        [Description("代表按此算法检出时的缺陷类型")]
        [DisplayName("缺陷类型")]
        [Browsable(true)]
        public int defectID { get; set; }

        /// <summary>
        /// ReadOnly only blocks direct editing in the grid; AnnualInfoConverter.ConvertFrom still
        /// overwrites this value from the summary text.
        /// </summary>
        [Category("1基本信息")]
        [Description("代表按此算法检出时的缺陷类型")]
        [DisplayName("缺陷名称")]
        [Browsable(true)]
        [ReadOnly(true)]
        public string defectClass { get; set; }

        [Category("参数信息")]
        [Description("预先挑出灰度差大于此值的黑色部分")]
        [DisplayName("灰度差")]
        [Browsable(true)]
        public int threfun { get; set; }

        [Category("参数信息")]
        [Description("预先挑出面积大于此值的黑色部分")]
        [DisplayName("面积")]
        [Browsable(true)]
        public int area { get; set; }

        /// <summary>
        /// The converter writes these two doubles with the invariant culture, so the defaults
        /// appear in the text as "空洞比例:0.3" and "圆度:0.6".
        /// </summary>
        [Category("参数信息")]
        [Description("空洞部分面积占总面积的比例大于此值被挑出")]
        [DisplayName("空洞比例")]
        [Browsable(true)]
        public double areaholerate { get; set; } = 0.3;

        [Category("参数信息")]
        [Description("圆度大于此值被挑出")]
        [DisplayName("圆度")]
        [Browsable(true)]
        public double circularity { get; set; } = 0.6;
    }
}
