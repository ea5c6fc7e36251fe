/*
 * Holds the settings of one defect check and lets a property grid show them as an expandable node
 * whose collapsed text can be typed back. StraddleDefectInfoConverter writes twelve members as
 * comma-joined "label:value" pairs in a fixed order. ConvertFrom walks the same string by
 * position, ignores the labels, and assigns the parsed values onto the object
 * ConverterHelper.CopyOfCurrent returns for the context. imgSpace is the one member left out of
 * the string, so it keeps that object's value.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// Binds StraddleDefectInfoConverter so the grid uses it for the one-line text and for
    /// expanding sub-properties.
    /// </summary>
    [TypeConverter(typeof(StraddleDefectInfoConverter))]
    public class StraddleDefectInfo
    {
        [Category("参数信息"), Description("是否启用，"), DisplayName("启用"), Browsable(true)]
        public bool enabled { get; set; }

        [Category("基本信息"),Description("检测通道1~4,指相机第n次拍到的照片") ,DisplayName("检测通道")]
        public int imgchannel { get; set; } = 1;


        [Category("1基本信息"), Description("代表按此算法检出时的缺陷类型"), DisplayName("缺陷类型"), Browsable(true)]
        public int defectID { get; set; }

        /// <summary>
        /// ReadOnly(true) only blocks editing in the grid. A typed collapsed string still replaces
        /// defectClass through ConvertFrom.
        /// </summary>
        [Category("1基本信息"), Description("代表按此算法检出时的缺陷类型"), DisplayName("缺陷名称"), Browsable(true), ReadOnly(true)]
        public string defectClass { get; set; }

        [Category("1基本信息"), Description("如果是彩色图片，则区分颜色空间"), DisplayName("图片空间")]
        public ImageSpace imgSpace { get; set; } = ImageSpace.原始;

        [Category("1基本信息"), Description("区域转换的模板序号0~1"), DisplayName("模板序号"), Browsable(true)]
        public int modelChannel { get; set; } = 1;

        /// <summary>
        /// contrast is written by member name, such as 暗瑕疵, and read back with Enum.Parse, so the
        /// typed text must name a DefectContrast member.
        /// </summary>
        [Category("1基本信息"), Description("缺陷为暗则选择暗瑕疵，反之选择亮瑕疵"), DisplayName("对比度"), Browsable(true)]
        public DefectContrast contrast { get; set; } = DefectContrast.暗瑕疵;

        [Category("2参数信息"), Description("缺陷部位灰度必须小于此值"), DisplayName("扩张值"), Browsable(true)]
        public double dilavalue { get; set; } = 10;

        /// <summary>
        /// thredown and threup default to 1 and 30. They are written with the default ToString and
        /// read with int.Parse, so the typed text must be whole numbers.
        /// </summary>
        [Category("2参数信息"), Description("缺陷部位灰度必须大于此值"), DisplayName("灰度下限"), Browsable(true)]
        public int thredown { get; set; } = 1;

        [Category("2参数信息"), Description("缺陷部位灰度必须小于此值"), DisplayName("灰度上限"), Browsable(true)]
        public int threup { get; set; } = 30;

        [Category("2参数信息"), Description("缺陷部位灰度必须小于此值"), DisplayName("最小面积"), Browsable(true)]
        public double area { get; set; } = 10;

        /// <summary>
        /// dismin and dismax default to 0 and 10. Nothing here keeps dismin at or below dismax when
        /// either one is set.
        /// </summary>
        [Category("2参数信息"), Description("缺陷部位灰度必须小于此值"), DisplayName("最小距离"), Browsable(true)]
        public double dismin { get; set; } = 0;
        [Category("2参数信息"), Description("缺陷部位灰度必须小于此值"), DisplayName("最大距离"), Browsable(true)]
        public double dismax { get; set; } = 10;


    }
    public class StraddleDefectInfoConverter : ExpandableObjectConverter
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
            if (destinationType == typeof(string) && value is StraddleDefectInfo)
            {
                StraddleDefectInfo info = (StraddleDefectInfo)value;
                // Writes twelve pairs in the order ConvertFrom expects. dilavalue, area, dismin
                // and dismax use InvariantCulture, so the decimal separator is always '.' and is
                // never read as a field break.
                return "启用:" + info.enabled.ToString() + ",检测通道:" + info.imgchannel.ToString() 
                    +",缺陷类型:" + info.defectID.ToString() + ",缺陷名称:" + info.defectClass + ",模板序号:" + info.modelChannel.ToString() + ",缺陷对比:" + info.contrast.ToString()+ ",扩张值:" +info.dilavalue.ToString(CultureInfo.InvariantCulture)
             + ",灰度下限:" + info.thredown.ToString() + ",灰度上限:" + info.threup.ToString()
             + ",最小面积:" + info.area.ToString(CultureInfo.InvariantCulture)  + ",最小距离:" + info.dismin.ToString(CultureInfo.InvariantCulture) + ",最大距离:" + info.dismax.ToString(CultureInfo.InvariantCulture)
          ;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
        public override object? ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo? culture, object value)
        {

            if (value is string)
            {
                string sstr = (string)value;
                // For "启用:False,检测通道:1,..." index is 2 and comIndex is 8, so the first value is
                // Substring(3, 5), which is "False".
                int index = sstr.IndexOf(':');
                int comIndex = sstr.IndexOf(",");
                // Text lacking a colon or a comma is passed to the base converter, which throws
                // NotSupportedException for a string.
                if (index != -1 && comIndex != -1)
                {
                    string enable = sstr.Substring(index + 1, comIndex - index - 1);
                    // Each following slot starts one past the previous comma. Labels are skipped
                    // rather than checked, so only position decides which member a value goes to,
                    // and a comma inside a value shifts all later fields.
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
                    string contrast = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string dilavalue = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string thresholdDown = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string thresholdUp = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string area = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string dismin = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    // dismax is the twelfth and last slot, so it may end at the string's end. Any
                    // text after a further comma is ignored.
                    if (comIndex == -1) comIndex = sstr.Length;
                    string dismax = sstr.Substring(index + 1, comIndex - index - 1);
                    // Assigning onto this object keeps imgSpace. If any Parse below throws,
                    // nothing is returned.
                    StraddleDefectInfo straddle = ConverterHelper.CopyOfCurrent<StraddleDefectInfo>(context);
                    straddle.enabled = bool.Parse(enable);
                    straddle.imgchannel =int.Parse(imgchannel);
                    straddle.defectID = int.Parse(defectID);
                    straddle.defectClass = defectClass;
                    straddle.modelChannel = int.Parse(modelChannel);
                    // An unknown contrast name makes Enum.Parse throw ArgumentException.
                    straddle.contrast = (DefectContrast)Enum.Parse(typeof(DefectContrast), contrast);
                    straddle.dilavalue = double.Parse(dilavalue, CultureInfo.InvariantCulture);
                    straddle.thredown = int.Parse(thresholdDown);
                    straddle.threup = int.Parse(thresholdUp);
                    straddle.area = double.Parse(area, CultureInfo.InvariantCulture);
                    straddle.dismin = double.Parse(dismin, CultureInfo.InvariantCulture);
                    straddle.dismax = double.Parse(dismax, CultureInfo.InvariantCulture);
                    return straddle;
                   
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
