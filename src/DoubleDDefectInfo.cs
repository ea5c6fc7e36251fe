/*
 * Holds the settings of one defect check and lets a property grid show them as an expandable node
 * whose collapsed text can be typed back. DoubleDDefectInfoConverter turns an instance into one
 * line of "label:value" pairs joined by commas, in a fixed order. ConvertFrom reads that line back
 * by position and ignores the labels. Only the twelve members written into the string round-trip.
 * imgSpace, filter, thresholddown, thresholdup and touarea are not part of the string, so they
 * keep the values of the object ConverterHelper.CopyOfCurrent returns for the editing context.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// Binds the class to DoubleDDefectInfoConverter, so TypeDescriptor-based editors use that
    /// converter both for the one-line string and for expanding the sub-properties.
    /// </summary>
    [TypeConverter(typeof(DoubleDDefectInfoConverter))]
    public class DoubleDDefectInfo
    {
        /// <summary>
        /// The category string here is "参数信息", while the members after it use "基本信息" and "1基本信息".
        /// Each distinct string forms its own group in a categorized grid, so enabled is shown
        /// apart from the fields beside it.
        /// </summary>
        [Category("参数信息"), Description("是否启用，"), DisplayName("启用"), Browsable(true)]
        public bool enabled { get; set; }

        [Category("基本信息"), Description("检测通道1~4,指相机第n次拍到的照片"), DisplayName("检测通道")]
        public int imgchannel { get; set; } = 1;


        [Category("1基本信息"), Description("代表按此算法检出时的缺陷类型"), DisplayName("缺陷类型"), Browsable(true)]
        public int defectID { get; set; }

        /// <summary>
        /// ReadOnly(true) only stops editing in the grid. ConvertFrom still overwrites defectClass
        /// with whatever text sits in the 缺陷名称 slot of a typed string.
        /// </summary>
        [Category("1基本信息"), Description("代表按此算法检出时的缺陷类型"), DisplayName("缺陷名称"), Browsable(true), ReadOnly(true)]
        public string defectClass { get; set; }

        [Category("1基本信息"), Description("如果是彩色图片，则区分颜色空间"), DisplayName("图片空间")]
        public ImageSpace imgSpace { get; set; } = ImageSpace.原始;

        [Category("1基本信息"), Description("区域转换的模板序号0~1"), DisplayName("模板序号"), Browsable(true)]
        public int modelChannel { get; set; } = 1;

        [Category("1基本信息"), Description("缺陷为暗则选择暗瑕疵，反之选择亮瑕疵"), DisplayName("对比度"), Browsable(true)]
        public DefectContrast contrast { get; set; } = DefectContrast.暗瑕疵;

        /// <summary>
        /// Browsable(false) hides isconnect from the grid, yet ConvertTo still writes it as the
        /// seventh pair and ConvertFrom still parses it with bool.Parse. A typed string must
        /// therefore keep True or False in that slot.
        /// </summary>
        [Category("2参数信息"), Description("缺陷部位灰度必须小于此值"), DisplayName("是否连接"), Browsable(false)]
        public bool isconnect { get; set; } = true;

        [Category("2参数信息"), Description("缺陷部位灰度必须大于此值"), DisplayName("灰度下限"), Browsable(true)]
        public int thredown { get; set; } = 1;

        [Category("2参数信息"), Description("缺陷部位灰度必须小于此值"), DisplayName("灰度上限"), Browsable(true)]
        public int threup { get; set; } = 100;

        /// <summary>
        /// area and connrate are written under the labels 最小面积 and 最小连接长度, not their display names.
        /// That causes no mismatch, because parsing never checks a label, only the slot position.
        /// </summary>
        [Category("2参数信息"), Description("缺陷部位灰度必须小于此值"), DisplayName("连接长度"), Browsable(true)]
        public double area { get; set; } = 50;

        [Category("2参数信息"), Description("缺陷部位灰度必须小于此值"), DisplayName("连接比例%"), Browsable(true)]
        public double connrate { get; set; } = 10;

        [Category("2参数信息"), Description("缺陷部位灰度必须小于此值"), DisplayName("最小凸出高度"), Browsable(true)]
        public double convexvalue { get; set; } = 3;

        /// <summary>
        /// filter and the three members after it are absent from the string form, so editing the
        /// collapsed text leaves them as they are on the object being edited.
        /// </summary>
        [Category("2参数信息"), Description("是否开启过滤透光功能"), DisplayName("过滤透光"), Browsable(true)]
        public bool filter { get; set; } = false;

        [Category("2参数信息"), Description("透光部分灰度下限"), DisplayName("灰度下限"), Browsable(true)]
        public double thresholddown { get; set; } = 200;

        [Category("2参数信息"), Description("透光部分灰度上限"), DisplayName("灰度上限"), Browsable(true)]
        public double thresholdup { get; set; } = 255;

        [Category("2参数信息"), Description("透光部分最小面积"), DisplayName("最小面积"), Browsable(true)]
        public double touarea { get; set; } = 50;


    }
    public class DoubleDDefectInfoConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Accepting string as a target is what lets the grid show the ConvertTo text on the
        /// collapsed row. Every other target goes to the expandable base.
        /// </summary>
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
            // Anything other than a DoubleDDefectInfo-to-string request falls through to the base
            // converter.
            if (destinationType == typeof(string) && value is DoubleDDefectInfo)
            {
                DoubleDDefectInfo info = (DoubleDDefectInfo)value;
                // The field order here must match the read order in ConvertFrom exactly. Doubles
                // use InvariantCulture, so the decimal separator is always '.' and never a comma
                // that would split a value into two slots. Bools become True or False, which
                // bool.Parse reads back.
                return "启用:" + info.enabled.ToString() + ",检测通道:" + info.imgchannel.ToString()
                    + ",缺陷类型:" + info.defectID.ToString() + ",缺陷名称:" + info.defectClass + ",模板序号:" + info.modelChannel.ToString() + ",缺陷对比:" + info.contrast.ToString()
                    + ",是否连接:" + info.isconnect.ToString() + ",灰度下限:" + info.thredown.ToString() + ",灰度上限:" + info.threup.ToString()
                    + ",最小面积:" + info.area.ToString(CultureInfo.InvariantCulture) + ",最小连接长度:" + info.connrate.ToString(CultureInfo.InvariantCulture) + ",最小凸出高度:" + info.convexvalue.ToString(CultureInfo.InvariantCulture)
                  ;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
        public override object? ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo? culture, object value)
        {

            if (value is string)
            {
                string sstr = (string)value;
                // Reads the string as a chain of "label:value," slots. index is the colon that
                // opens a value and comIndex is the comma that closes it. For "启用:True,检测通道:1,..."
                // the first pass finds index 2 and comIndex 7 and takes Substring(3, 4), which is
                // "True".
                int index = sstr.IndexOf(':');
                int comIndex = sstr.IndexOf(",");
                // Text without at least one colon and one comma is not treated as this format. It
                // goes to the base converter, which throws NotSupportedException for a string.
                if (index != -1 && comIndex != -1)
                {
                    string enable = sstr.Substring(index + 1, comIndex - index - 1);
                    // Each later slot searches from one past the previous comma. A colon inside a
                    // value is harmless, because the first colon found belongs to the label, but a
                    // comma inside a value such as defectClass shifts every following field. If a
                    // comma is missing before the last slot, comIndex becomes -1 and Substring
                    // throws.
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
                    string isconnect = sstr.Substring(index + 1, comIndex - index - 1);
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
                    string connrate = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    // The twelfth value is the last, so it may end at the end of the string
                    // instead of at a comma. Any text after a further comma is ignored.
                    if (comIndex == -1) comIndex = sstr.Length;
                    string convexvalue = sstr.Substring(index + 1, comIndex - index - 1);
                    // Assigning onto this object rather than a new one keeps the members the
                    // string does not carry. The first Parse below that fails throws
                    // FormatException or ArgumentException, and nothing is returned.
                    DoubleDDefectInfo doubleDDefect = ConverterHelper.CopyOfCurrent<DoubleDDefectInfo>(context);
                    doubleDDefect.enabled = bool.Parse(enable);
                    doubleDDefect.imgchannel = int.Parse(imgchannel);
                    doubleDDefect.defectID = int.Parse(defectID);
                    doubleDDefect.defectClass = defectClass;
                    doubleDDefect.modelChannel = int.Parse(modelChannel);
                    // Enum.Parse matches the member name that contrast.ToString() wrote, such as
                    // 暗瑕疵. An unknown name throws ArgumentException.
                    doubleDDefect.contrast = (DefectContrast)Enum.Parse(typeof(DefectContrast), contrast);
                    doubleDDefect.isconnect = bool.Parse(isconnect);
                    doubleDDefect.thredown = int.Parse(thresholdDown);
                    doubleDDefect.threup = int.Parse(thresholdUp);
                    // InvariantCulture matches how ConvertTo wrote these doubles, so "1.5" parses
                    // the same under every culture.
                    doubleDDefect.area = double.Parse(area, CultureInfo.InvariantCulture);
                    doubleDDefect.connrate = double.Parse(connrate, CultureInfo.InvariantCulture);
                    doubleDDefect.convexvalue = double.Parse(convexvalue, CultureInfo.InvariantCulture);
                    return doubleDDefect;
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
