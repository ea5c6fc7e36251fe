/*
 * Holds the settings for checking recognised characters against an expected string: channels, a
 * gray band for the character pixels, and length and width limits for a rectangle. It comes with a
 * converter for the property grid, which turns an instance into a one-line summary of six fields
 * but does no parsing of its own. ConvertFrom hands every value to the base converter, even though
 * CanConvertFrom reports that strings are accepted.
 */
using System;
using System.ComponentModel;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// OCR识别类，用于标记的识别
    /// </summary>
    [TypeConverter(typeof(OcrInfoConverter))]
    public class OcrInfo
    {
        public OcrInfo()
        {

        }
       
        /// <summary>
        /// 是否启用这个特征
        /// </summary>
        [Category("参数信息")]
        [Description("是否启用，")]
        [DisplayName("启用")]
        [Browsable(true)]
        public bool enabled { get; set; }

        

        [Category("基本信息")]
        [Description("1基本信息:代表按此算法检出时的缺陷类型")]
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
        /// Has no initialiser, so it is null on a new instance, and the summary line then shows
        /// nothing after 预设字符:.
        /// </summary>
        [Category("基本信息")]
        [Description("预设识别出此字符为合格，否则不合格")]
        [DisplayName("预设字符")]
        [Browsable(true)]
        public string strOCR { get; set; }

        /// <summary>
        /// Defaults to 1 and appears as the second field of the summary line.
        /// </summary>
        [Category("参数信息")]
        [Description("检测通道1~3,指相机第n次拍到的照片")]
        [DisplayName("检测通道")]
        public int imgchannel { get; set; } = 1;

        [Category("1基本信息")]
        [Description("如果是彩色图片，则区分颜色空间")]
        [DisplayName("图片空间")]
        public ImageSpace imgSpace { get; set; } = ImageSpace.原始;

        [Category("参数信息")]
        [Description("定位通道1~3,指相机第n次拍到的照片")]
        [DisplayName("定位通道")]
        public int modelChannel { get; set; } = 1;

        /// <summary>
        /// The defaults of 128 and 255 form the gray band for character pixels.
        /// </summary>
        [Category("基本信息")]
        [Description("字符部分灰度下限")]
        [DisplayName("灰度下限")]
        [Browsable(true)]
        public double threDown { get; set; } = 128;

        [Category("基本信息")]
        [Description("字符部分灰度上限")]
        [DisplayName("灰度上限")]
        [Browsable(true)]
        public double threUp { get; set; } = 255;

        /// <summary>
        /// Default limits are length 30 to 40 and width 5 to 40; nothing here checks that a lower
        /// limit stays under its upper one.
        /// </summary>
        [Category("基本信息")]
        [Description("字符部分灰度下限")]
        [DisplayName("矩形长下限")]
        [Browsable(true)]
        public double rect2Length1Down { get; set; } = 30;

        [Category("基本信息")]
        [Description("字符部分灰度上限")]
        [DisplayName("矩形长上限")]
        [Browsable(true)]
        public double rect2Length1Up { get; set; } = 40;

        [Category("基本信息")]
        [Description("字符部分灰度下限")]
        [DisplayName("矩形宽下限")]
        [Browsable(true)]
        public double rect2Length2Down { get; set; } = 5;

        [Category("基本信息")]
        [Description("字符部分灰度上限")]
        [DisplayName("矩形宽上限")]
        [Browsable(true)]
        public double rect2Length2Up { get; set; } = 40;

    }
    public class OcrInfoConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is OcrInfo)
            {
                OcrInfo st = (OcrInfo)value;
                // The doubles here are formatted with the current culture, so the decimal
                // separator follows the machine's settings; this converter does not parse the text
                // back.
                return $"启用:{st.enabled}" +
                    $",检测通道:{st.imgchannel}" +
                    $",缺陷类型:{st.defectID}" +
                    $",灰度下限:{st.threDown}" +
                    $",灰度上限:{st.threUp}" +
                    $",预设字符:{st.strOCR}";
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string)) return true;
            return base.CanConvertFrom(context, sourceType);
        }
        /// <summary>
        /// No string handling here, so edited summary text is left entirely to the base converter.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            return base.ConvertFrom(context, culture, value);
        }
    }
}
