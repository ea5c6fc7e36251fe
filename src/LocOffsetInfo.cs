/*
 * Defines the settings for a location-offset check, plus a type converter that lets a property
 * grid show the object as one line of text and accept edits to that line. ConvertTo writes five
 * fields as label:value pairs joined by commas, formatting doubles with the invariant culture.
 * ConvertFrom walks the same text colon by colon and comma by comma, then writes the parsed values
 * onto the object that ConverterHelper.CopyOfCurrent returns for the context. Both methods share
 * one layout, so field order and separators must change together in both.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// 定位偏移类，用于点位偏移限制检测
    /// </summary>
    [TypeConverter(typeof(LocOffsetInfoConverter))]
    public class LocOffsetInfo
    {
        public LocOffsetInfo()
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
        /// Defaults to 1; the description gives 1 to 3 as the range, and the setter stores any int.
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
        [Description("行偏移最小值")]
        [DisplayName("行偏移最小值")]
        [Browsable(true)]
        public double rowOffMin { get; set; }

        [Category("参数信息")]
        [Description("列偏移最小值")]
        [DisplayName("列偏移最小值")]
        [Browsable(true)]
        public double colOffMin { get; set; }

        [Category("参数信息")]
        [Description("角度偏移最小值")]
        [DisplayName("角度偏移最小值")]
        [Browsable(true)]
        public double angleOffMin { get; set; }

        [Category("1基本信息")]
        [Description("区域转换的模板序号0~1")]
        [DisplayName("模板序号")]
        [Browsable(true)]
        public int modelChannel { get; set; } = 1;

        /// <summary>
        /// Initialised to a new MatchInfo so a fresh instance starts with a non-null match entry;
        /// matchInfo2 below follows the same rule.
        /// </summary>
        [Category("定位信息")]
        [Description("小模板匹配信息")]
        [DisplayName("匹配信息1")]
        [Browsable(true)]
        public MatchInfo matchInfo1 { get; set; } = new MatchInfo();

        /// <summary>
        /// Hidden from the property grid by Browsable(false), as are the other five model values
        /// below, so the grid cannot edit them; none of them appear in the converter's text either.
        /// </summary>
        [Category("参数信息")]
        [Description("标准值必须大于等于此值")]
        [DisplayName("最小值")]
        [Browsable(false)]
        public double rowModel1 { get; set; }

        [Category("参数信息")]
        [Description("标准值必须小于此值")]
        [DisplayName("最大值")]
        [Browsable(false)]
        public double colModel1 { get; set; }

        [Category("参数信息")]
        [Description("差值必须小于此值")]
        [DisplayName("差值")]
        [Browsable(false)]
        public double angleModel1 { get; set; }


        [Category("定位信息")]
        [Description("大模板匹配信息")]
        [DisplayName("匹配信息2")]
        [Browsable(true)]
        public MatchInfo matchInfo2 { get; set; } = new MatchInfo();

        [Category("参数信息")]
        [Description("标准值必须大于等于此值")]
        [DisplayName("最小值")]
        [Browsable(false)]
        public double rowModel2 { get; set; }

        [Category("参数信息")]
        [Description("标准值必须小于此值")]
        [DisplayName("最大值")]
        [Browsable(false)]
        public double colModel2 { get; set; }

        [Category("参数信息")]
        [Description("差值必须小于此值")]
        [DisplayName("差值")]
        [Browsable(false)]
        public double angleModel2 { get; set; }

    }
    public class LocOffsetInfoConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Answering true for string lets the grid ask for the one-line summary built in ConvertTo.
        /// </summary>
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
            if (destinationType == typeof(string) && value is LocOffsetInfo)
            {
                LocOffsetInfo st = (LocOffsetInfo)value;
                // Numbers use the invariant culture, so the decimal separator is a point and never
                // a comma that would be read as a field break on the way back. Example: enabled
                // true, channel 1 and offsets 0.5, 0 and 0.1 give
                // 启用:True,检测通道:1,行最小值:0.5,列最小值:0,角度最小值:0.1.
                return $"启用:{st.enabled}" +
                    $",检测通道:{st.imgchannel}" +
                    $",行最小值:{st.rowOffMin.ToString(CultureInfo.InvariantCulture)}" +
                    $",列最小值:{st.colOffMin.ToString(CultureInfo.InvariantCulture)}" +
                    $",角度最小值:{st.angleOffMin.ToString(CultureInfo.InvariantCulture)}";
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string)) return true;
            return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Both a colon and a comma must be present; otherwise the text goes to the base
                // converter.
                int firstColon = ((string)value).IndexOf(':');
                int firstComma = ((string)value).IndexOf(",");
                if (firstColon != -1 && firstComma != -1)
                {
                    // The first field is the text between the first colon and the first comma, so
                    // in the example above benabled is True.
                    string benabled = ((string)value).Substring(((string)value).IndexOf(':') + 1, ((string)value).IndexOf(",") - ((string)value).IndexOf(':') - 1);
                    // Each later field is found by searching for the next colon and the next comma
                    // after the previous comma. With fewer than four commas one of these indexes
                    // is -1, and the Substring call that uses it throws.
                    int firstColon0 = ((string)value).IndexOf(':', ((string)value).IndexOf(',') + 1);
                    int firstComma0 = ((string)value).IndexOf(',', ((string)value).IndexOf(',') + 1);

                    string imgchannel = ((string)value).Substring(firstColon0 + 1, firstComma0 - firstColon0 - 1);
                    int firstColon1 = ((string)value).IndexOf(':', firstComma0 + 1);
                    int firstComma1 = ((string)value).IndexOf(',', firstComma0 + 1);

                    string rowoffmin = ((string)value).Substring(firstColon1 + 1, firstComma1 - firstColon1 - 1);
                    int firstColon2 = ((string)value).IndexOf(':', firstComma1 + 1);
                    int firstComma2 = ((string)value).IndexOf(',', firstComma1 + 1);

                    string coloffmin = ((string)value).Substring(firstColon2 + 1, firstComma2 - firstColon2 - 1);
                    int firstColon3 = ((string)value).IndexOf(':', firstComma2 + 1);

                    // The last field has no closing comma, so it takes everything after the fifth
                    // colon, which gives 0.1 in the example.
                    string angleoffmin = ((string)value).Substring(firstColon3 + 1);

                    // Fields the text does not carry, such as defectID and both match entries,
                    // keep whatever the object returned here holds.
                    LocOffsetInfo info = ConverterHelper.CopyOfCurrent<LocOffsetInfo>(context);
                    // bool.Parse accepts True or False in any letter case and throws
                    // FormatException otherwise. int.Parse here uses the current culture, while
                    // the three doubles use the invariant culture to match ConvertTo.
                    info.enabled = bool.Parse(benabled);
                    info.imgchannel = int.Parse(imgchannel);
                    info.rowOffMin = double.Parse(rowoffmin, CultureInfo.InvariantCulture);
                    info.colOffMin = double.Parse(coloffmin, CultureInfo.InvariantCulture);
                    info.angleOffMin = double.Parse(angleoffmin, CultureInfo.InvariantCulture);
                    return info;
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
