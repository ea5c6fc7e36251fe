/*
 * Holds the parameters for a third check, edited in a property grid and bound by its TypeConverter
 * attribute to CBZhuTiaoInfoConverter. Besides the shared basics, it carries a contrast choice, a
 * reference region index and a comparison method switch. It also holds a three-value gray fill
 * setting with defaults 28, 0 and 130.
 */
using System.ComponentModel;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// 主条变色
    /// </summary>
    [TypeConverter(typeof(CBZhuTiaoInfoConverter))]
    public class CBZhuTiaoInfo
    {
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

        /// <summary>
        /// contrast has no initializer, so it starts at the enum's zero value.
        /// </summary>
        [Category("参数信息")]
        [Description("要检测的CB条是亮或暗")]
        [DisplayName("CB条灰度对比")]
        [Browsable(true)]
        public DefectContrast contrast { get; set; }

        [Category("参数信息")]
        [Description("判断灰度差的比较对象区域")]
        [DisplayName("基准区域序号")]
        [Browsable(true)]
        public int baseID { get; set; }

        /// <summary>
        /// Per its description only 0 and 1 are meaningful here; the property itself accepts any
        /// int.
        /// </summary>
        [Category("参数信息")]
        [Description("判断灰度差的方法，0-standard，1-average")]
        [DisplayName("检测方法")]
        [Browsable(true)]
        public int funtype { get; set; }

        [Category("参数信息")]
        [Description("预先挑出灰度差大于此值的异色部分")]
        [DisplayName("灰度差")]
        [Browsable(true)]
        public int threfun { get; set; }

        [Category("参数信息")]
        [Description("筛选CB主条最小面积,滤除干扰")]
        [DisplayName("最小面积")]
        [Browsable(true)]
        public double minlength2 { get; set; }

        /// <summary>
        /// length1min defaults to 3 while length1max defaults to 0; both share the display name
        /// "断开值", but length1max is hidden from the grid by Browsable(false).
        /// </summary>
        [Category("参数信息")]
        [Description("CB主条长度大于此值认为不合格")]
        [DisplayName("断开值")]
        [Browsable(true)]
        public double length1min { get; set; } = 3;

        [Category("参数信息")]
        [Description("CB主条长度小于此值认为不合格")]
        [DisplayName("断开值")]
        [Browsable(false)]
        public int length1max { get; set; }

        [Category("参数信息")]
        [Description("灰度小于此值则填充为灰度填充值,0不启用")]
        [DisplayName("填充灰度下限")]
        [Browsable(true)]
        public int thredown {get;set;} = 28;

        /// <summary>
        /// threup defaults to 0, which its description treats as disabled, while thredown (28) and
        /// threpaint (130) start active; per the description threup must not be set below
        /// threpaint.
        /// </summary>
        [Category("参数信息")]
        [Description("灰度大于此值则填充为灰度填充值,0不启用;不可小于填充灰度")]
        [DisplayName("填充灰度上限")]
        [Browsable(true)]
        public int threup {get;set;} = 0;

        [Category("参数信息")]
        [Description("填充为此灰度，0不启用")]
        [DisplayName("填充灰度")]
        [Browsable(true)]
        public int threpaint {get;set;} = 130;

    }
}
