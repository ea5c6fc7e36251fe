/*
 * Holds the settings of the scratch check and gives it a property-grid form whose collapsed text
 * can be typed back. ScratchesInfoConverter writes only seven members as comma-joined
 * "label:value" pairs: enabled, imgchannel, defectID, defectClass, modelChannel, whRatio and
 * minlength. ConvertFrom reads them back by position onto the object ConverterHelper.CopyOfCurrent
 * returns for the context. contrast, imgSpace, useDerivate, derSigma, smoothvalue, low, high,
 * maxlength and erovalue never appear in the string, so editing the text leaves them unchanged.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// Binds ScratchesInfoConverter for grid display and string editing, and DisplayName gives the
    /// class its label.
    /// </summary>
    [TypeConverter(typeof(ScratchesInfoConverter))]
    [DisplayName("划伤缺陷信息")]
    public class ScratchesInfo
    {
        [Category("基本信息"), Description("是否启用，"), DisplayName("启用"), Browsable(true)]
        public bool enabled { get; set; }

        [Category("基本信息"), Description("图片通道1~3,指相机第n次拍到的照片") ,DisplayName("图片通道")]
        public int imgchannel { get; set; } = 1;


        [Category("1基本信息"), Description("代表按此算法检出时的缺陷类型"), DisplayName("缺陷类型"), Browsable(true)]
        public int defectID { get; set; }

        [Category("1基本信息"), Description("代表按此算法检出时的缺陷类型"), DisplayName("缺陷名称"), Browsable(true), ReadOnly(true)]
        public string defectClass { get; set; }

        /// <summary>
        /// contrast has no initializer, so a new instance starts at the DefectContrast member whose
        /// numeric value is 0.
        /// </summary>
        [Category("1基本信息"), Description("要检测的划伤缺陷是暗或亮"), DisplayName("缺陷对比"), Browsable(true)]
        public DefectContrast contrast { get; set; }

        [Category("1基本信息"), Description("如果是彩色图片，则区分颜色空间"), DisplayName("图片空间")]
        public ImageSpace imgSpace { get; set; } = ImageSpace.原始;

        [Category("1基本信息"), Description("区域转换的模板序号0~1"), DisplayName("模板序号"), Browsable(true)]
        public int modelChannel { get; set; } = 1;

        [Category("1基本信息"), Description("是否使用求导对图像预处理"), DisplayName("使用导数"), Browsable(true)]
        public bool useDerivate { get; set; } = false;

        /// <summary>
        /// The Description lists suggested values, but the property accepts any double and no range
        /// is checked here.
        /// </summary>
        [Category("1基本信息"), Description("建议值:0.7, 1.0, 1.5, 2.0, 3.0, 4.0, 5.0"), DisplayName("求导平滑值"), Browsable(true)]
        public double derSigma { get; set; } = 3;

        [Category("参数信息"), Description("按照此值进行直线的平滑，滤除曲线"), DisplayName("平滑值"), Browsable(true)]
        public double smoothvalue { get; set; } = 1.5;

        /// <summary>
        /// low and high default to 1 and 3. Nothing in this class keeps low below high when either
        /// one is set.
        /// </summary>
        [Category("参数信息"), Description("滞后阈值分割的低阈值"), DisplayName("线宽低阈值"), Browsable(true)]
        public double low { get; set; } = 1;

        [Category("参数信息"), Description("滞后阈值分割的高阈值"), DisplayName("线宽高阈值"), Browsable(true)]
        public double high { get; set; } = 3;

        [Category("参数信息"), Description("划伤区域长宽比"), DisplayName("长宽比"), Browsable(true)]
        public double whRatio { get; set; } = 15;

        [Category("参数信息"), Description("划伤区域长度最小值"), DisplayName("长度下限"), Browsable(true)]
        public double minlength { get; set; } = 15;

        /// <summary>
        /// maxlength is absent from the string form, so only minlength of the length pair
        /// round-trips through the collapsed text.
        /// </summary>
        [Category("参数信息"), Description("划伤区域长度最大值"), DisplayName("长度上限"), Browsable(true)]
        public double maxlength { get; set; } = 99999;

        [Category("参数信息"), Description("划伤区域往内缩进尺寸"), DisplayName("缩进"), Browsable(true)]
        public int erovalue { get; set; } = 1;


    }
    public class ScratchesInfoConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            else
                return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ScratchesInfo)
            {
                ScratchesInfo info = (ScratchesInfo)value;
                // Writes seven pairs. whRatio and minlength use InvariantCulture so a decimal
                // point never becomes a comma that would break parsing. minlength is labelled 划伤长,
                // but ConvertFrom reads it from the seventh slot whatever the label says.
                return "启用:" + info.enabled.ToString() + ",图片通道:" + info.imgchannel.ToString() + ",缺陷类型:" + info.defectID.ToString()
                    + ",缺陷名称:" + info.defectClass + ",模板序号:" + info.modelChannel.ToString() + ",划伤长宽比:" + info.whRatio.ToString(CultureInfo.InvariantCulture)
                    + ",划伤长:" + info.minlength.ToString(CultureInfo.InvariantCulture);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
        public override object? ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo? culture, object value)
        {

            if (value is string)
            {
                string sstr = (string)value;
                // For "启用:True,图片通道:1,..." index is 2 and comIndex is 7, so the first value is
                // Substring(3, 4), which is "True". Each later slot searches from one past the
                // previous comma.
                int index = sstr.IndexOf(':');
                int comIndex = sstr.IndexOf(",");
                // Without both a colon and a comma the text goes to the base converter, which
                // throws NotSupportedException for a string.
                if (index != -1 && comIndex != -1)
                {
                    string enable = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string imgchannel = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string defectID = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string defectClass = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string modelChannel = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string whRatio = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    // minlength is the last slot, so when no final comma follows it, it runs to
                    // the end of the string.
                    if (comIndex == -1) comIndex = sstr.Length;
                    string minlength = sstr.Substring(index + 1, comIndex - index - 1);
                    // Only the seven parsed members are assigned. A Parse failure throws
                    // FormatException before anything is returned.
                    ScratchesInfo scratches = ConverterHelper.CopyOfCurrent<ScratchesInfo>(context);
                    scratches.enabled = bool.Parse(enable);
                    scratches.imgchannel = int.Parse(imgchannel);
                    scratches.defectID = int.Parse(defectID);
                    // defectClass is taken as raw text, so it must not contain a comma, or whRatio
                    // and minlength would be read from the wrong slots.
                    scratches.defectClass = defectClass;
                    scratches.modelChannel = int.Parse(modelChannel);
                    scratches.whRatio = double.Parse(whRatio, CultureInfo.InvariantCulture);
                    scratches.minlength = double.Parse(minlength, CultureInfo.InvariantCulture);
                    return scratches;
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
