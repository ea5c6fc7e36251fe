/*
 * Lets a property grid show CBZhuTiaoInfo and MesaLostInfo settings as one summary line and edit
 * them back from that text. Each converter's ConvertTo joins label:value pairs with commas in a
 * fixed order. Its ConvertFrom walks the same string colon by colon and comma by comma in that
 * same order, so the two methods must list their fields identically. Parsed values are written
 * onto the object returned by ConverterHelper.CopyOfCurrent for the edit context, so any property
 * not carried in the string keeps that object's value. MesaLostInfo also carries the attributes
 * that group, label and describe its properties in the grid.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// Converter for CBZhuTiaoInfo. As an ExpandableObjectConverter it still lets each member be
    /// expanded and edited on its own beneath the summary string.
    /// </summary>
    public class CBZhuTiaoInfoConverter : ExpandableObjectConverter
    {
        #region 公共功能
        /// <summary>
        /// 重写此方法，目的：将对象转化为字符串
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            // Targets other than string are left to the expandable base converter.
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        ///重写此方法，目的：将字符串值转化为对象对应的字段
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Accepting strings lets a user type over the summary line; ConvertFrom then splits
            // that text back into fields.
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Writes 15 fields in the exact order ConvertFrom reads them, so adding, removing or
            // reordering a pair here needs the same change there.
            if (destinationType == typeof(string) && value is CBZhuTiaoInfo)
            {
                CBZhuTiaoInfo info = (CBZhuTiaoInfo)value;
                // minlength2 and length1min use the invariant culture, so their decimal separator
                // is always '.' and never a comma that the parser would take as a field break.
                // defectClass is inserted as is and must contain neither ',' nor ':' for the
                // string to read back.
                return "启用:" + info.enabled.ToString() + ",检测通道:" + info.imgchannel.ToString() +
                  ",缺陷类型:" + info.defectID.ToString() + ",缺陷名称:" + info.defectClass + ",模板序号:" + info.modelChannel.ToString() +
                  ",对比度:" + info.contrast.ToString() +
                  ",基准区域:" + info.baseID.ToString() + ",方法:" + info.funtype.ToString() + ",灰度差:" + info.threfun.ToString() + ",最小宽度:" + info.minlength2.ToString(CultureInfo.InvariantCulture) +
                  ",最小长度:" + info.length1min.ToString(CultureInfo.InvariantCulture) + ",填充下限:" + info.thredown.ToString() + ",填充上限:" + info.threup.ToString() + ",填充灰度:" + info.threpaint.ToString() + ",最大长度:" + info.length1max.ToString();
            }
            // Non-string targets, or values that are not CBZhuTiaoInfo, go to the base converter.
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object? ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                string str = (string)value;//获取字符串
                // Each value is found as the text between the next ':' and the next ','. Every
                // search starts just after the previous comma, so the labels themselves are never
                // read.
                int colon = str.IndexOf(':');
                int comma = str.IndexOf(",");
                // Without at least one colon and one comma, the text is not in this format and
                // falls through to the base converter.
                if(colon !=-1 && comma !=-1)
                {   
                    // Example: for "启用:True,检测通道:1,..." colon is 2 and comma is 7, so Substring(3,
                    // 7 - 2 - 1) yields "True".
                    string enabled = str.Substring(colon + 1, comma - colon - 1);//获取启用的值
                    colon=str.IndexOf(':', comma+1);
                    // If no further comma exists before the last field, comma becomes -1, the
                    // length comma - colon - 1 goes negative, and Substring throws
                    // ArgumentOutOfRangeException.
                    comma=str.IndexOf(',', comma+1);
                    string imgchannel= str.Substring(colon + 1, comma - colon - 1);
                    colon=str.IndexOf(':', comma+1);
                    comma=str.IndexOf(',', comma+1);
                    string defectID= str.Substring(colon + 1, comma - colon - 1);
                    colon=str.IndexOf(':', comma+1);
                    comma=str.IndexOf(',', comma+1);
                    string defectClass= str.Substring(colon + 1, comma - colon - 1);
                    colon=str.IndexOf(':', comma+1);
                    comma=str.IndexOf(',', comma+1);
                    string modelChannel= str.Substring(colon + 1, comma - colon - 1);
                    colon=str.IndexOf(':', comma+1);
                    comma=str.IndexOf(',', comma+1);
                    string contrast= str.Substring(colon + 1, comma - colon - 1);
                    colon=str.IndexOf(':', comma+1);
                    comma=str.IndexOf(',', comma+1);
                    string baseID= str.Substring(colon + 1, comma - colon - 1);
                    colon=str.IndexOf(':', comma+1);
                    comma=str.IndexOf(',', comma+1);
                    string funtype= str.Substring(colon + 1, comma - colon - 1);
                    colon=str.IndexOf(':', comma+1);
                    comma=str.IndexOf(',', comma+1);
                    string threfun= str.Substring(colon + 1, comma - colon - 1);
                    colon=str.IndexOf(':', comma+1);
                    comma=str.IndexOf(',', comma+1);
                    string minlength2= str.Substring(colon + 1, comma - colon - 1);
                    colon=str.IndexOf(':', comma+1);
                    comma=str.IndexOf(',', comma+1);
                    string length1min= str.Substring(colon + 1, comma - colon - 1);
                    colon=str.IndexOf(':', comma+1);
                    comma=str.IndexOf(',', comma+1);
                    string thredown= str.Substring(colon + 1, comma - colon - 1);
                    colon=str.IndexOf(':', comma+1);
                    comma=str.IndexOf(',', comma+1);
                    string threup= str.Substring(colon + 1, comma - colon - 1);
                    colon=str.IndexOf(':', comma+1);
                    comma=str.IndexOf(',', comma+1);
                    string threpaint= str.Substring(colon + 1, comma - colon - 1);
                    colon=str.IndexOf(':', comma+1);
                    comma=str.IndexOf(',', comma+1);
                    // The last value has no trailing comma, so the end of the string serves as its
                    // end.
                    if (comma == -1) comma = str.Length;
                    string length1max= str.Substring(colon + 1, comma - colon - 1);
                    // Only the fields assigned below are overwritten on this object; everything
                    // else keeps the value it already holds.
                    CBZhuTiaoInfo info = ConverterHelper.CopyOfCurrent<CBZhuTiaoInfo>(context);
                    // bool.Parse accepts the "True"/"False" that ConvertTo writes, ignoring case.
                    // Any other text throws FormatException, as do the int.Parse calls below on
                    // non-numeric text.
                    info.enabled = bool.Parse(enabled);
                    info.imgchannel = int.Parse(imgchannel);
                    info.defectID = int.Parse(defectID);
                    info.defectClass = defectClass;
                    info.modelChannel = int.Parse(modelChannel);
                    // contrast must be a DefectContrast member name as written by its ToString, or
                    // a numeric value; Enum.Parse throws ArgumentException otherwise.
                    info.contrast = (DefectContrast)Enum.Parse(typeof(DefectContrast), contrast);
                    info.baseID = int.Parse(baseID);
                    info.funtype = int.Parse(funtype);
                    info.threfun = int.Parse(threfun);
                    // Parsed with the invariant culture to match the way ConvertTo wrote these two
                    // doubles.
                    info.minlength2=double.Parse(minlength2, CultureInfo.InvariantCulture);
                    info.length1min=double.Parse(length1min, CultureInfo.InvariantCulture);
                    info.thredown=int.Parse(thredown);
                    info.threup=int.Parse(threup);
                    info.threpaint=int.Parse(threpaint);
                    info.length1max=int.Parse(length1max);
                    return info;
                     
                }
            }
            // Non-string values, and strings lacking both a ':' and a ',', are handed to the base
            // converter.
            return base.ConvertFrom(context, culture, value);


        }
        #endregion
    }
    /// <summary>
    /// Settings for the mesa check, edited through MesaLostInfoConverter. Category, DisplayName and
    /// Description set the group, label and help text shown in the grid. Browsable(false) hides
    /// length1max from the grid, although the converter still writes and reads it.
    /// </summary>
    [TypeConverter(typeof(MesaLostInfoConverter))]
    public class MesaLostInfo
    {
        //是否启用
        [Category("基本信息"), Description("是否启用，")]
        [DisplayName("启用")]
        [Browsable(true)]
        public bool enabled { get; set; }
        //缺陷类型
        [Category("1基本信息"), Description("代表按此算法检出时的缺陷类型")]
        [DisplayName("缺陷类型")]
        [Browsable(true)]
        public int defectID { get; set; }
        //缺陷名称
        [Category("1基本信息"), Description("代表按此算法检出时的缺陷类型")]
        [DisplayName("缺陷名称")]
        [Browsable(true)]
        [ReadOnly(true)]
        public string defectClass { get; set; }
        //检测通道
        [Category("基本信息"), Description("检测通道1~4,指相机第n次拍到的照片")]
        [DisplayName("检测通道")]
        public int imgchannel { get; set; } = 1;
        /// <summary>
        /// imgSpace is not part of the converter's summary string, so editing that string leaves it
        /// at the value already held by the object ConverterHelper returns.
        /// </summary>
        [Category("1基本信息"), Description("如果是彩色图片，则区分颜色空间")]
        [DisplayName("图片空间")]
        public ImageSpace imgSpace { get; set; } = ImageSpace.原始;
        //模板序号
        [Category("1基本信息"), Description("区域转换的模板序号0~1")]
        [DisplayName("模板序号")]
        [Browsable(true)]
        public int modelChannel { get; set; } = 1;
        //基准区域
        [Category("参数信息"), Description("判断灰度差的比较对象区域")]
        [DisplayName("基准区域序号")]
        [Browsable(true)]
        public int baseID { get; set; }
        //方法
        [Category("参数信息"), Description("判断灰度差的方法，0-standard，1-average")]
        [DisplayName("检测方法")]
        [Browsable(true)]
        public int funtype { get; set; }
        //灰度差
        [Category("参数信息"), Description("预先挑出灰度差大于此值的异色部分")]
        [DisplayName("灰度差")]
        [Browsable(true)]
        public int threfun { get; set; } = 7;
        //填充面积
        [Category("参数信息"), Description("按照此面积填充mesa区域")]
        [DisplayName("填充面积")]
        [Browsable(true)]
        public int fillarea { get; set; } = 10000;
        //平滑值
        [Category("参数信息"), Description("按照此值进行矩形平滑，滤除毛刺")]
        [DisplayName("平滑值")]
        [Browsable(true)]
        public double smoothvalue { get; set; } = 5;
        //矩形度
        [Category("参数信息"), Description("填充区域的矩形度最小值")]
        [DisplayName("矩形度")]
        [Browsable(true)]
        public double rectangularity { get; set; } = 0.9;
        //CB主条长度
        [Category("参数信息"), Description("CB主条长度小于此值认为不合格")]
        [DisplayName("断开值")]
        [Browsable(false)]
        public int length1max { get; set; }

    }
    /// <summary>
    /// Uses the same label:value, comma-joined scheme as CBZhuTiaoInfoConverter, over
    /// MesaLostInfo's twelve serialized fields.
    /// </summary>
    public class MesaLostInfoConverter : ExpandableObjectConverter
    {
        #region 公共功能
        /// <summary>
        /// 重写此方法，目的：将对象转化为字符串
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        ///重写此方法，目的：将字符串值转化为对象对应的字段
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // The write order here must equal the read order in ConvertFrom, with length1max last.
            if (destinationType == typeof(string) && value is MesaLostInfo)
            {
                MesaLostInfo info = (MesaLostInfo)value;
                // smoothvalue and rectangularity are written with the invariant culture, so 0.9
                // stays "0.9" and never becomes "0,9", which would split the value at the
                // separator.
                return "启用:" + info.enabled.ToString() + ",检测通道:" + info.imgchannel.ToString() +
                  ",缺陷类型:" + info.defectID.ToString() + ",缺陷名称:" + info.defectClass + ",模板序号:" + info.modelChannel.ToString() +
                  ",基准区域:" + info.baseID.ToString() + ",方法:" + info.funtype.ToString() + ",灰度差:" + info.threfun.ToString() + ",填充面积:" + info.fillarea.ToString() + ",平滑值:" + info.smoothvalue.ToString(CultureInfo.InvariantCulture) +
                  ",矩形度:" + info.rectangularity.ToString(CultureInfo.InvariantCulture) + ",最大长度:" + info.length1max.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object? ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                string str = (string)value;//获取字符串
                int colon = str.IndexOf(':');
                // As in the other converter, one ':' and one ',' are the minimum needed to attempt
                // parsing.
                int comma = str.IndexOf(",");
                if (colon != -1 && comma != -1)
                {
                    string enabled = str.Substring(colon + 1, comma - colon - 1);//获取启用的值
                    colon = str.IndexOf(':', comma + 1);
                    // Each step resumes after the previous comma. A missing comma before the last
                    // field makes the Substring length negative and throws.
                    comma = str.IndexOf(',', comma + 1);
                    string imgchannel = str.Substring(colon + 1, comma - colon - 1);
                    colon = str.IndexOf(':', comma + 1);
                    comma = str.IndexOf(',', comma + 1);
                    string defectID = str.Substring(colon + 1, comma - colon - 1);
                    colon = str.IndexOf(':', comma + 1);
                    comma = str.IndexOf(',', comma + 1);
                    string defectClass = str.Substring(colon + 1, comma - colon - 1);
                    colon = str.IndexOf(':', comma + 1);
                    comma = str.IndexOf(',', comma + 1);
                    string modelChannel = str.Substring(colon + 1, comma - colon - 1);
                    colon = str.IndexOf(':', comma + 1);
                    comma = str.IndexOf(',', comma + 1);
                    string baseID = str.Substring(colon + 1, comma - colon - 1);
                    colon = str.IndexOf(':', comma + 1);
                    comma = str.IndexOf(',', comma + 1);
                    string funtype = str.Substring(colon + 1, comma - colon - 1);
                    colon = str.IndexOf(':', comma + 1);
                    comma = str.IndexOf(',', comma + 1);
                    string threfun = str.Substring(colon + 1, comma - colon - 1);
                    colon = str.IndexOf(':', comma + 1);
                    comma = str.IndexOf(',', comma + 1);
                    string fillarea = str.Substring(colon + 1, comma - colon - 1);
                    colon = str.IndexOf(':', comma + 1);
                    comma = str.IndexOf(',', comma + 1);
                    string smoothvalue = str.Substring(colon + 1, comma - colon - 1);
                    colon = str.IndexOf(':', comma + 1);
                    comma = str.IndexOf(',', comma + 1);
                    string rectangularity = str.Substring(colon + 1, comma - colon - 1);
                    colon = str.IndexOf(':', comma + 1);
                    comma = str.IndexOf(',', comma + 1);
                    // length1max is the final field and has no trailing comma.
                    if (comma == -1) comma = str.Length;
                    string length1max = str.Substring(colon + 1, comma - colon - 1);
                    // Properties not carried by the string, imgSpace among them, keep the values
                    // of the object ConverterHelper returns.
                    MesaLostInfo info = ConverterHelper.CopyOfCurrent<MesaLostInfo>(context);
                    info.enabled = bool.Parse(enabled);
                    info.imgchannel = int.Parse(imgchannel);
                    info.defectID = int.Parse(defectID);
                    info.defectClass = defectClass;
                    info.modelChannel = int.Parse(modelChannel);
                    info.baseID = int.Parse(baseID);
                    info.funtype = int.Parse(funtype);
                    info.threfun = int.Parse(threfun);
                    // int.ToString writes no group separators, so integer values never contain a
                    // comma that could shift the fields.
                    info.fillarea = int.Parse(fillarea);
                    info.smoothvalue = double.Parse(smoothvalue, CultureInfo.InvariantCulture);
                    info.rectangularity = double.Parse(rectangularity, CultureInfo.InvariantCulture);
                    info.length1max = int.Parse(length1max);
                    return info;

                }
            }
            // Anything not parsed above goes to the base converter.
            return base.ConvertFrom(context, culture, value);


        }
        #endregion
    }
}
