/*
 * Holds the grid-editable parameters for a second defect check, with defaults such as 138 for
 * thredown and 1.5 for smoothvalue. CBHuanInfoConverter turns it into and out of one line of text,
 * covering every property except imgSpace.
 */
using System.ComponentModel;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// cb环内多金物质
    /// </summary>
    [TypeConverter(typeof(CBHuanInfoConverter))]
    public class CBHuanInfo
    {
        /// <summary>
        /// "基本信息" and "1基本信息" are different category strings, so these first two properties form
        /// their own group in the grid.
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

        [Category("1基本信息")]
        [Description("代表按此算法检出时的缺陷类型")]
        [DisplayName("缺陷名称")]
        [Browsable(true)]
        [ReadOnly(true)]
        public string defectClass { get; set; }

        [Category("参数信息")]
        [Description("预先挑出灰度差大于此值的黑色部分")]
        [DisplayName("电极灰度下限")]
        [Browsable(true)]
        public int thredown { get; set; } = 138;

        [Category("参数信息")]
        [Description("预先挑出灰度差大于此值的黑色部分")]
        [DisplayName("CB环灰度差")]
        [Browsable(true)]
        public int threfun { get; set; }

        /// <summary>
        /// smoothvalue is the last value in the converter's text even though it is declared before
        /// diameter and circularity; the text order, not the declaration order, decides parsing.
        /// </summary>
        [Category("参数信息")]
        [Description("环外和环内区域都按此值进行断开连接")]
        [DisplayName("平滑值")]
        [Browsable(true)]
        public double smoothvalue { get; set; } = 1.5;

        [Category("参数信息")]
        [Description("环内区域直径必须大于此值")]
        [DisplayName("环内直径下限")]
        [Browsable(true)]
        public int diameter { get; set; }

        [Category("参数信息")]
        [Description("环内区域圆度必须大于此值")]
        [DisplayName("环内圆度下限")]
        [Browsable(true)]
        public double circularity { get; set; }

    }
}
