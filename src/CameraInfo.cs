/*
 * Defines settings objects for a camera and for threshold-based defect checks. It also defines
 * type converters that let a property grid show a CameraInfo or a BinaryInfo as a single editable
 * line of "label:value" pairs. ConvertTo joins the fields in a fixed order with commas.
 * ConvertFrom walks the same text colon by colon and comma by comma, parsing each slice back into
 * the field at that position, so the field order in the two methods must stay in step. The
 * attributes control how each property appears in the grid, and the numeric prefixes in category
 * names such as "1" make those groups sort first, because the grid orders categories by name.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// 相机参数
    /// </summary>
    [TypeConverter(typeof(CameraInfoConverter))]
    [DefaultProperty("id")]
    [Description("关于相机的一些参数")]
    [DisplayName("相机信息")]
    public class CameraInfo
    {
        /// <summary>
        /// ReadOnly(true) only blocks editing in the grid. Code and CameraInfoConverter.ConvertFrom
        /// still assign id, and it starts at 1 on a new instance.
        /// </summary>
        [Category("1相机参数")]
        [Description("相机编号，只读")]
        [DisplayName("序号")]
        [ReadOnly(true)]
        [Browsable(true)]
        public int id { get; set; } = 1;

        /// <summary>
        /// Written by ConvertTo as "True" or "False". bool.Parse in ConvertFrom accepts either, in
        /// any letter case.
        /// </summary>
        [Category("1相机参数")]
        [Description("是否启用")]
        [DisplayName("启用")]
        [Browsable(true)]
        public bool enabled { get; set; }

        /// <summary>
        /// ConvertTo writes the enum member name, and ConvertFrom reads it back with Enum.Parse, so
        /// the name has to match a CamType member.
        /// </summary>
        [Category("1相机参数")]
        [Description("相机品牌,Basler-巴斯勒，Mvs-海康，Viewer-大华")]
        [DisplayName("类型")]
        [Browsable(true)]
        public CamType type { get; set; }
        /// <summary>
        /// ConvertFrom takes this name as the text between the fourth colon and the fourth comma of
        /// the one-line form.
        /// </summary>
        [Category("1相机参数")]
        [Description("用户定义名称，按此名称查找连接相机")]
        [DisplayName("相机名称")]
        [Browsable(true)]
        public string CamName { get; set; }

        [Category("1相机参数")]
        [Description("触发模式，Continue-连续采集，Inspect-硬触发，Software-软触发")]
        [DisplayName("触发模式")]
        [Browsable(true)]
        public TrigMode trigMode { get; set; }

        /// <summary>
        /// The grid shows this as 图像亮度. The text form writes it as a whole number, and ConvertFrom
        /// reads it back with int.Parse.
        /// </summary>
        [Category("1相机参数")]
        [Description("曝光时间，>10us")]
        [DisplayName("图像亮度")]
        [Browsable(true)]
        public long shutter { get; set; }

        /// <summary>
        /// ConvertTo writes the region fields in the order X, width, Y, height, and ConvertFrom
        /// maps slices seven to ten back in that same order.
        /// </summary>
        [Category("1相机参数")]
        [Description("相机roiX")]
        [DisplayName("X")]
        [Browsable(true)]
        public int roiX { get; set; }
        [Category("1相机参数")]
        [Description("图像宽度")]
        [DisplayName("宽")]
        [Browsable(true)]
        public int roiWidth { get; set; }

        [Category("1相机参数")]
        [Description("相机roiY")]
        [DisplayName("Y")]
        [Browsable(true)]
        public int roiY { get; set; }

        [Category("1相机参数")]
        [Description("图像高度")]
        [DisplayName("高")]
        [Browsable(true)]
        public int roiHeight { get; set; }


        /// <summary>
        /// Browsable(false) hides this from the grid, but it is still written last in the text
        /// form. ConvertFrom therefore reads it as the slice that runs to the end of the string.
        /// </summary>
        [Browsable(false)]
        public string xmlName { get; set; }

    }

    /// <summary>
    /// Lets the grid expand a CameraInfo into its properties while also showing and accepting the
    /// whole object as one line of text.
    /// </summary>
    public class CameraInfoConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Returning true for string makes the grid show the ConvertTo summary on the collapsed
        /// row.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string)) { return true; }
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Accepting string lets a user type into the collapsed row, and that text is parsed by
        /// ConvertFrom.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string)) return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is CameraInfo)
            {
                CameraInfo info = (CameraInfo)value;
                // Produces text such as "序号：1,启用:True,类型:…,xmlName:…". Only the first label uses a
                // full-width colon, and every other label uses ":", which is the form ConvertFrom
                // expects.
                return "序号：" + info.id.ToString() + ",启用:" + info.enabled.ToString() + ",类型:" + info.type.ToString() + ",相机名称:" + info.CamName + ",触发模式:" + info.trigMode.ToString() + ",图像亮度:" + info.shutter.ToString() + ",X:" + info.roiX.ToString() + ",宽:" + info.roiWidth.ToString() + ",Y:" + info.roiY.ToString() + ",高:" + info.roiHeight.ToString() + ",xmlName:" + info.xmlName;

            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    string str = (string)value;
                    // The first search matches both colon forms because the "序号" label is written
                    // with a full-width colon.
                    int colon = str.IndexOfAny(new[] { ':', '：' });
                    int comma = str.IndexOf(",");
                    if (colon != -1 && comma != -1)
                    {

                        // Worked example: in "序号：1,启用:True,…" the colon is at index 2 and the
                        // first comma at 4. Substring(3, 4 - 2 - 1) then yields "1".
                        string part1 = str.Substring(colon + 1, comma - colon - 1);

                        // Each step searches after the previous comma for the next ":" and ",".
                        // Because the label's colon comes before the next comma, the slice between
                        // them is that field's value.
                        colon = str.IndexOf(':', comma + 1);
                        comma = str.IndexOf(',', comma + 1);
                        string part2 = str.Substring(colon + 1, comma - colon - 1);

                        colon = str.IndexOf(':', comma + 1);
                        comma = str.IndexOf(',', comma + 1);
                        string part3 = str.Substring(colon + 1, comma - colon - 1);

                        colon = str.IndexOf(':', comma + 1);
                        comma = str.IndexOf(',', comma + 1);
                        string part4 = str.Substring(colon + 1, comma - colon - 1);

                        colon = str.IndexOf(':', comma + 1);
                        comma = str.IndexOf(',', comma + 1);
                        string part5 = str.Substring(colon + 1, comma - colon - 1);

                        colon = str.IndexOf(':', comma + 1);
                        comma = str.IndexOf(',', comma + 1);
                        string part6 = str.Substring(colon + 1, comma - colon - 1);


                        colon = str.IndexOf(':', comma + 1);
                        comma = str.IndexOf(',', comma + 1);
                        string part7 = str.Substring(colon + 1, comma - colon - 1);


                        colon = str.IndexOf(':', comma + 1);
                        comma = str.IndexOf(',', comma + 1);
                        string part8 = str.Substring(colon + 1, comma - colon - 1);


                        colon = str.IndexOf(':', comma + 1);
                        comma = str.IndexOf(',', comma + 1);
                        string part9 = str.Substring(colon + 1, comma - colon - 1);


                        colon = str.IndexOf(':', comma + 1);
                        comma = str.IndexOf(',', comma + 1);
                        string part10 = str.Substring(colon + 1, comma - colon - 1);

                        colon = str.IndexOf(':', comma + 1);
                        comma = str.IndexOf(',', comma + 1);
                        // The last field has no trailing comma. When IndexOf returns -1, the
                        // string length is used instead so the slice runs to the end.
                        if (comma == -1) comma = str.Length;
                        string part11 = str.Substring(colon + 1, comma - colon - 1);

                        CameraInfo info = new CameraInfo();


                        // If any slice does not parse, or a delimiter is missing and Substring
                        // gets a negative length, an exception is thrown and handled by the catch
                        // below.
                        info.id = int.Parse(part1);
                        info.enabled = bool.Parse(part2);
                        info.type = (CamType)Enum.Parse(typeof(CamType), part3);

                        info.CamName = part4;
                        info.trigMode = (TrigMode)Enum.Parse(typeof(TrigMode), part5);
                        info.shutter = int.Parse(part6);
                        info.roiX = int.Parse(part7);
                        // These assignments follow a different order from the declarations. Each
                        // slice still goes to the field at its position in the text: part8 is the
                        // width, part9 is Y and part10 is the height.
                        info.roiHeight = int.Parse(part10);
                        info.roiY = int.Parse(part9);
                        info.roiWidth = int.Parse(part8);
                        info.xmlName = part11;

                        return info;
                    }

                }
                catch (Exception ecp)
                {
                    // Logs the offending text together with the exception, then falls through to
                    // the base conversion.
                    AppLog.Error("无法将“" + (string)value + "”转换为CameraInfo类型。" + ecp.ToString());
                }
            }
            // Reached for non-string input, for text without a colon or a comma, and after a parse
            // failure. The standard TypeConverter raises NotSupportedException for a string it
            // cannot convert.
            return base.ConvertFrom(context, culture, value);
        }
    }


    /// <summary>
    /// 二值化参数项
    /// </summary>
    [TypeConverter(typeof(BinaryInfoConverter))]
    public class BinaryInfo
    {
        [Category("参数信息")]
        [Description("是否启用，")]
        [DisplayName("启用")]
        [Browsable(true)]
        public bool enabled { get; set; }

        /// <summary>
        /// Defaults to 1. The Description gives the range as 1 to 4, but nothing here checks it.
        /// </summary>
        [Category("基本信息")]
        [Description("检测通道1~4,指相机第n次拍到的照片")]
        [DisplayName("检测通道")]
        public int imgchannel { get; set; } = 1;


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
        /// imgSpace is not part of the one-line text, so editing that text leaves it as held by the
        /// object ConvertFrom starts from.
        /// </summary>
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
        [Description("缺陷为暗则选择暗瑕疵，反之选择亮瑕疵")]
        [DisplayName("对比度")]
        [Browsable(true)]
        public DefectContrast contrast { get; set; } = DefectContrast.暗瑕疵;

        [Category("参数信息")]
        [Description("缺陷部位灰度差必须大于此值")]
        [DisplayName("灰度差")]
        [Browsable(true)]
        public int usethreshold { get; set; }

        [Category("参数信息")]
        [Description("缺陷面积大于此值被选出")]
        [DisplayName("面积")]
        [Browsable(true)]
        public int area { get; set; }

        [Category("参数信息")]
        [Description("此值越大，零散点去除越多")]
        [DisplayName("断开值")]
        [Browsable(true)]
        public double openValue { get; set; }



        /// <summary>
        /// Browsable(false) hides this in the grid, yet it is still written last in the text form
        /// and parsed back.
        /// </summary>
        [Category("参数信息")]
        [Description("空洞个数大于此值被选出")]
        [DisplayName("空洞个数")]
        [Browsable(false)]
        public int holenum { get; set; }


    }

    /// <summary>
    /// Works like CameraInfoConverter: a collapsed one-line summary that can be edited as text.
    /// </summary>
    public class BinaryInfoConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string)) { return true; }
            return base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string)) return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is BinaryInfo)
            {
                BinaryInfo info = (BinaryInfo)value;
                // openValue is formatted with InvariantCulture so the decimal point is always "."
                // whatever the UI culture. This matches the Double.Parse call in ConvertFrom. All
                // labels here use ASCII colons, so ConvertFrom searches only for ':'.
                return "启用:" + info.enabled.ToString() + ",检测通道:" + info.imgchannel.ToString() + ",缺陷类型:" + info.defectID.ToString() + ",缺陷名称:" + info.defectClass + ",模板序号:" + info.modelChannel.ToString() + ",缺陷对比:" + info.contrast.ToString() + ",阈值:" + info.usethreshold.ToString() + ",面积:" + info.area.ToString() + ",断开值:" + info.openValue.ToString(CultureInfo.InvariantCulture) + ",空洞个数:" + info.holenum.ToString();

            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                string txt = (string)value;
                int colon = txt.IndexOf(':');
                int comma = txt.IndexOf(",");
                if (colon != -1 && comma != -1)
                {

                    string txt1 = txt.Substring(colon + 1, comma - colon - 1);
                    colon = txt.IndexOf(':', comma + 1);
                    comma = txt.IndexOf(',', comma + 1);
                    string txt2 = txt.Substring(colon + 1, comma - colon - 1);
                    colon = txt.IndexOf(':', comma + 1);
                    comma = txt.IndexOf(',', comma + 1);
                    string txt3 = txt.Substring(colon + 1, comma - colon - 1);
                    colon = txt.IndexOf(':', comma + 1);
                    comma = txt.IndexOf(',', comma + 1);
                    string txt4 = txt.Substring(colon + 1, comma - colon - 1);
                    colon = txt.IndexOf(':', comma + 1);
                    comma = txt.IndexOf(',', comma + 1);
                    string txt5 = txt.Substring(colon + 1, comma - colon - 1);
                    colon = txt.IndexOf(':', comma + 1);
                    comma = txt.IndexOf(',', comma + 1);
                    string txt6 = txt.Substring(colon + 1, comma - colon - 1);
                    colon = txt.IndexOf(':', comma + 1);
                    comma = txt.IndexOf(',', comma + 1);
                    string txt7 = txt.Substring(colon + 1, comma - colon - 1);
                    colon = txt.IndexOf(':', comma + 1);
                    comma = txt.IndexOf(',', comma + 1);
                    string txt8 = txt.Substring(colon + 1, comma - colon - 1);
                    colon = txt.IndexOf(':', comma + 1);
                    comma = txt.IndexOf(',', comma + 1);
                    string txt9 = txt.Substring(colon + 1, comma - colon - 1);
                    colon = txt.IndexOf(':', comma + 1);
                    comma = txt.IndexOf(',', comma + 1);
                    // The tenth field, holenum, ends the string. A missing comma is replaced by
                    // the string length so the slice reaches the end.
                    if (comma == -1) comma = txt.Length;
                    string txt10 = txt.Substring(colon + 1, comma - colon - 1);




                    // Starts from the object returned by ConverterHelper.CopyOfCurrent for this
                    // context instead of a new BinaryInfo. Fields absent from the text, such as
                    // imgSpace, keep whatever that object holds.
                    BinaryInfo info = ConverterHelper.CopyOfCurrent<BinaryInfo>(context);
                    // There is no try/catch here, so a parse failure or a bad Substring range
                    // propagates to the caller as an exception.
                    info.enabled = bool.Parse(txt1);
                    info.imgchannel = Int32.Parse(txt2);
                    info.defectID = Int32.Parse(txt3);
                    info.defectClass = txt4;

                    info.modelChannel = Int32.Parse(txt5);
                    info.contrast = (DefectContrast)Enum.Parse(typeof(DefectContrast), txt6);

                    info.usethreshold = Int32.Parse(txt7);
                    info.area = Int32.Parse(txt8);
                    info.openValue = Double.Parse(txt9, CultureInfo.InvariantCulture);
                    info.holenum = int.Parse(txt10);
                    return info;

                }

            }
            // Reached for non-string input or for text that lacks a colon or a comma.
            return base.ConvertFrom(context, culture, value);
        }
    }
    /// <summary>
    /// 二值化参数项（脏点专用）
    /// </summary>
    [TypeConverter(typeof(PVCanLiuInfoConverter))]
    public class PVCanLiuInfo
    {
        #region 基本信息

        [Category("参数信息")]
        [Description("是否启用，")]
        [DisplayName("启用")]
        [Browsable(true)]
        public bool enabled { get; set; }

        [Category("基本信息")]
        [Description("检测通道1~4,指相机第n次拍到的照片")]
        [DisplayName("检测通道")]
        public int imgchannel { get; set; } = 1;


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
        [Description("如果是彩色图片，则区分颜色空间")]
        [DisplayName("图片空间")]
        public ImageSpace imgSpace { get; set; } = ImageSpace.原始;

        [Category("1基本信息")]
        [Description("区域转换的模板序号1~4")]
        [DisplayName("模板序号")]
        [Browsable(true)]
        public int modelChannel { get; set; } = 1;

        [Category("1基本信息")]
        [Description("缺陷为暗则选择暗瑕疵，反之选择亮瑕疵")]
        [DisplayName("对比度")]
        [Browsable(false)]
        public DefectContrast contrast { get; set; } = DefectContrast.暗瑕疵;
        #endregion
        #region 脏点配方参数
        /// <summary>
        /// thresholdDown and thresholdUp default to 210 and 255, a gray band at the top of the
        /// 8-bit range.
        /// </summary>
        [Category("参数信息")]
        [Description("电极部位灰度必须大于此值")]
        [DisplayName("电极灰度下限")]
        [Browsable(true)]
        public int thresholdDown { get; set; } = 210;

        [Category("参数信息")]
        [Description("电极部位灰度必须小于此值")]
        [DisplayName("电极灰度上限")]
        [Browsable(true)]
        public int thresholdUp { get; set; } = 255;

        [Category("参数信息")]
        [Description("此值越大，零散点去除越多")]
        [DisplayName("电极平滑值")]
        [Browsable(true)]
        public double openValue { get; set; } = 1;

        [Category("参数信息")]
        [Description("缺陷面积大于此值被选出")]
        [DisplayName("面积")]
        [Browsable(true)]
        public int area { get; set; }

        /// <summary>
        /// Defaults to 0.
        /// </summary>
        [Category("参数信息")]
        [Description("空洞个数大于此值被选出,0则不允许有空洞")]
        [DisplayName("空洞个数")]
        [Browsable(true)]
        public int holenum { get; set; } = 0;

        [Category("参数信息")]
        [Description("针痕去除部分灰度下限")]
        [DisplayName("针痕灰度下限")]
        [Browsable(true)]
        public int zhenthreDown { get; set; } = 1;

        /// <summary>
        /// zhenthreDown and zhenthreUp default to 1 and 60.
        /// </summary>
        [Category("参数信息")]
        [Description("针痕去除部分灰度上限,不可超过pv灰度")]
        [DisplayName("针痕灰度上限")]
        [Browsable(true)]
        public int zhenthreUp { get; set; } = 60;

        [Category("参数信息")]
        [Description("按此值扩张针痕部分，去除干扰")]
        [DisplayName("针痕去除扩张")]
        [Browsable(true)]
        public double zhenDila { get; set; } = 2;

        /// <summary>
        /// openValue1, closeValue1 and eroValue all default to 0.
        /// </summary>
        [Category("参数信息")]
        [Description("找到瑕疵后按此值断开")]
        [DisplayName("断开值")]
        [Browsable(true)]
        public double openValue1 { get; set; } = 0;

        [Category("参数信息")]
        [Description("找到瑕疵后按此值连接")]
        [DisplayName("连接值")]
        [Browsable(true)]
        public double closeValue1 { get; set; } = 0;

        [Category("参数信息")]
        [Description("电极区域收缩后再检测")]
        [DisplayName("收缩值")]
        [Browsable(true)]
        public double eroValue { get; set; } = 0;

        #endregion
    }




}
