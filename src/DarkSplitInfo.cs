/*
 * Defines four parameter sets that are edited through System.ComponentModel attributes, each tied
 * by a TypeConverter attribute to a converter that turns it into one line of text and back. Each
 * ConvertTo joins selected properties as "label:value" pairs separated by commas. The matching
 * ConvertFrom walks that string by position, cutting out the text between each ':' and the next
 * ','. It parses those pieces in the same order onto the object returned by
 * ConverterHelper.CopyOfCurrent. The parser never reads the labels, so the order ConvertTo writes
 * and the order ConvertFrom reads must stay in step, and properties left out of the string keep
 * whatever that object holds. Doubles are written and read with the invariant culture, so their
 * decimal point can never become a comma that the splitter would take for a separator.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// Parameter set shown as one expandable entry in a property grid: Category, DisplayName and
    /// Description set grouping and labels, Browsable(false) hides isconnect, and ReadOnly(true)
    /// locks defectClass there. The converter still writes and reads isconnect. Of the public
    /// properties, imgSpace, thretype, splitClose and splitRate are not in the converter's string,
    /// so editing the summary text never changes them. Initializer defaults such as threup = 100
    /// and splitOpen = 1.5 apply to every new instance.
    /// </summary>
    [TypeConverter(typeof(DarkSplitInfoConverter))]
    public class DarkSplitInfo
    {
        /// <summary>
        /// 是否启用
        /// </summary>
        [Category("参数信息"), Description("是否启用，"), DisplayName("启用")]
        [Browsable(true)]
        public bool enabled { get; set; }

        /// <summary>
        /// 检测通道
        /// </summary>
        [Category("基本信息"), Description("检测通道1~4,指相机第n次拍到的照片"), DisplayName("检测通道")]
        public int imgchannel { get; set; }=1;

        /// <summary>
        /// 缺陷类型
        /// </summary>
        [Category("1基本信息"), Description("代表按此算法检出时的缺陷类型"), DisplayName("缺陷类型")]
        [Browsable(true)]
        public int defectID { get; set; }

        /// <summary>
        /// 缺陷名称
        /// </summary>
        [Category("1基本信息"), Description("代表按此算法检出时的缺陷类型"), DisplayName("缺陷名称")]
        [Browsable(true), ReadOnly(true)]
        public string defectClass { get; set; }

        /// <summary>
        /// 图像空间
        /// </summary>
        [Category("1基本信息"), Description("如果是彩色图片，则区分颜色空间"), DisplayName("图片空间")]
        public ImageSpace imgSpace { get; set; } = ImageSpace.原始;

        /// <summary>
        /// 模板序号
        /// </summary>
        [Category("1基本信息"), Description("区域转换的模板序号0~1"), DisplayName("模板序号")]
        [Browsable(true)]
        public int modelChannel { get; set; } = 1;

        /// <summary>
        /// 对比度
        /// </summary>
        [Category("1基本信息"), Description("Fingure 为白色，则选择白缺陷反之则选择黑缺陷"), DisplayName("对比度")]
        [Browsable(true)]
        public DefectContrast contrast { get; set; } = DefectContrast.暗瑕疵;

        /// <summary>
        /// 是否需要线段闭合
        /// </summary>
        [Category("2参数信息"), Description("是否要判断线段为闭合"), DisplayName("是否闭合")]
        [Browsable(true)]
        public bool needClose { get; set; }

        /// <summary>
        /// 是否连接吗
        /// </summary>
        [Category("2参数信息"), Description("缺陷部位灰度必须小于此值"), DisplayName("是否连接")]
        [Browsable(false)]
        public bool isconnect { get; set; } = true;

        /// <summary>
        /// 线段检测方式
        /// </summary>
        [Category("2参数信息"), Description("0-手动灰度,1-平均灰度"), DisplayName("线段检测方式")]
        [Browsable(true)]
        public int thretype { get; set; } = 0;

        /// <summary>
        /// 灰度下限
        /// </summary>
        [Category("2参数信息"), Description("缺陷部位灰度必须大于此值"), DisplayName("手动灰度下限")]
        [Browsable(true)]
        public int thredown { get; set; } = 1;

        /// <summary>
        /// 灰度上限
        /// </summary>
        [Category("2参数信息"), Description("缺陷部位灰度必须小于此值"), DisplayName("手动灰度上限")]
        [Browsable(true)]
        public int threup { get; set; } = 100;

        /// <summary>
        /// 平均灰度最小差
        /// </summary>
        [Category("2参数信息"), Description("缺陷部位灰度必须比参考区域灰度相差大于此值"), DisplayName("平均灰度最小差")]
        [Browsable(true)]
        public int threfun { get; set; } = 10;

        /// <summary>
        /// 查找参考灰度区域的序号
        /// </summary>
        [Category("2参数信息"), Description("缺陷部位灰度必须小于此值"), DisplayName("参考灰度区域序号")]
        [Browsable(true)]
        public int threfunid { get; set; } = 0;

        /// <summary>
        /// 最小面积
        /// </summary>
        [Category("2参数信息"), Description("提取出线段的最小外接矩形长度"), DisplayName("线段最小长度")]
        [Browsable(true)]
        public double area { get; set; } = 50;

        /// <summary>
        /// 断开
        /// </summary>
        [Category("2参数信息"), Description("断线Open值"), DisplayName("断线断开值")]
        [Browsable(true)]
        public double splitOpen { get; set; } = 1.5;

        /// <summary>
        /// 连接
        /// </summary>
        [Category("2参数信息"), Description("断线Close值"), DisplayName("断线连接值")]
        [Browsable(true)]
        public double splitClose { get; set; } = 1.5;

        /// <summary>
        /// 最小断开距离X向
        /// </summary>
        [Category("2参数信息"), Description("允许断开的X方向最小距离"), DisplayName("最小断开距离X向")]
        [Browsable(true)]
        public double splitLenX { get; set; } = 3;

        /// <summary>
        /// 最小断开距离Y向
        /// </summary>
        [Category("2参数信息"), Description("允许断开的Y方向最小距离"), DisplayName("最小断开距离Y向")]
        [Browsable(true)]
        public double splitLenY { get; set; } = 3;

        /// <summary>
        /// splitRate has no XML summary. Its description gives it as a percentage of the region's
        /// total length, so the default 90 means 90%. It is not carried in the converter's string
        /// and changes only through its own grid entry.
        /// </summary>
        [Category("2参数信息"), Description("单条线段占当前区域总长度的最小比例"), DisplayName("最小长度%")]
        [Browsable(true)]
        public double splitRate { get; set; } = 90;

        /// <summary>
        /// 单条断开数
        /// </summary>
        [Category("2参数信息"), Description("一条线上允许有几段线段，正常为1"), DisplayName("单条断开数")]
        [Browsable(true)]
        public int splitCount { get; set; } = 1;

        /// <summary>
        /// 总断开条数
        /// </summary>
        [Category("2参数信息"), Description("多条线段当中总共允许断开的条数，正常为0"), DisplayName("总断开条数")]
        [Browsable(true)]
        public int splitNum { get; set; } = 0;
    }

    /// <summary>
    /// 自定义参数类型转换方式为普通类型转换
    /// </summary>
    public class DarkSplitInfoConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// 将些对象转换为其他类型
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Reporting string as a supported target is what lets a property grid show the object
            // as a one-line summary built by ConvertTo.
            if (destinationType == typeof(string))
            {
                return true;
            }
            // Any other target type goes to ExpandableObjectConverter, which keeps the
            // sub-properties expandable.
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// 是否可将指定类型转换为些类型
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Accepting string as a source is what makes the summary line editable; without it,
            // edited text would never reach ConvertFrom.
            if (sourceType == typeof(string))
                return true;
            // Non-string sources are left to the base converter's rules.
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// 将此类型转换为string
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
            object value, Type destinationType)
        {
            // Only a DarkSplitInfo headed for string is formatted here; other values, null
            // included, go to the base converter.
            if (destinationType == typeof(string) && value is DarkSplitInfo)
            {
                DarkSplitInfo dsp = (DarkSplitInfo)value;
                // These 18 pairs come in exactly the order ConvertFrom reads v1 to v18. The labels
                // are only decoration, which is why some differ from DisplayName: area is labelled
                // 最小面积 while the grid shows 线段最小长度. A null defectClass concatenates as empty text
                // and comes back as an empty string, not null. contrast is written by enum name so
                // that Enum.Parse can read it back.
                return "启用:" + dsp.enabled.ToString() + ",检测通道:" + dsp.imgchannel.ToString() + ",缺陷类型:" + dsp.defectID.ToString() + ",缺陷名称:" + dsp.defectClass + ",模板序号:" + dsp.modelChannel.ToString() + ",对比度:" + dsp.contrast.ToString() + ",是否连接:" + dsp.isconnect.ToString() + ",灰度下限:" + dsp.thredown.ToString() + ",灰度上限:" + dsp.threup.ToString() + ",平均灰度:" + dsp.threfun.ToString() + ",参考灰度区域序号:" + dsp.threfunid.ToString() + ",最小面积:" + dsp.area.ToString(CultureInfo.InvariantCulture) + ",断开:" + dsp.splitOpen.ToString(CultureInfo.InvariantCulture) + ",最小断开距离X向:" + dsp.splitLenX.ToString(CultureInfo.InvariantCulture) + ",最小断开距离Y向:" + dsp.splitLenY.ToString(CultureInfo.InvariantCulture) + ",单条断开数:" + dsp.splitCount.ToString() + ",总断开条数:" + dsp.splitNum.ToString() + ",闭合:" + dsp.needClose.ToString();
            }
            // Non-string targets and values of another type use the expandable converter's default
            // handling.
            return base.ConvertTo(context, culture, value, destinationType);
        }
        /// <summary>
        /// 将它们转换为此类对象
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value)//这里可以进行倒序转换，比如：将一个字符串转为DarkSplitInfo对象（注意这里将一个字符串转为对象是真正的倒序过程）
        {
            // Non-string input skips parsing and ends at base.ConvertFrom below.
            if (value is string)//将一个字符串转为DarkSplitInfo对象
            {
                string s = value as string;
                // Start of the positional scan, with idx1 on the first ':' and idx2 on the first
                // ','. For "启用:True,检测通道:1,..." idx1 = 2 and idx2 = 7, so v1 = Substring(3, 7 - 2
                // - 1) = "True".
                int idx1 = s.IndexOf(':');
                int idx2 = s.IndexOf(",");
                if (idx1 != -1 && idx2 != -1)//通过这两个判断就可以得知：如果能够将一个字符串转为对象，那么这个字符串一定有分隔符[:]和[,]
                {
                    string v1 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    // Each later step searches for ':' and ',' from just past the previous comma,
                    // so a value runs from after its colon to the next comma. Values must
                    // therefore contain neither ':' nor ','. A comma inside defectClass, for
                    // example, would shift every following field, because labels are never
                    // matched.
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    // If commas run out before all 18 values are cut, idx2 becomes -1. The length
                    // passed to Substring is then negative and it throws
                    // ArgumentOutOfRangeException, so a short string fails instead of yielding a
                    // partial object.
                    string v2 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v3 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    // The defect name is kept as raw text without trimming, so spaces typed after
                    // its colon stay part of defectClass.
                    string v4 = s.Substring(idx1 + 1, idx2 - idx1 - 1);

                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v5 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v6 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v7 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);

                    string v8 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v9 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v10 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v11 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);

                    string v12 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v13 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v14 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v15 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v16 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);

                    string v17 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    // Only the final field may end at the end of the string: with no comma after
                    // it, idx2 is set to s.Length. If a comma does follow, everything after it is
                    // ignored, so extra trailing pairs are accepted and discarded.
                    if (idx2 == -1) idx2 = s.Length;
                    string v18 = s.Substring(idx1 + 1, idx2 - idx1 - 1);

                    // Parsed values are written onto the object from ConverterHelper.CopyOfCurrent
                    // for this context. imgSpace, thretype, splitClose and splitRate are never
                    // assigned here, so they keep whatever values that object holds.
                    DarkSplitInfo obj = ConverterHelper.CopyOfCurrent<DarkSplitInfo>(context);
                    // bool.Parse accepts the "True"/"False" written by ConvertTo, ignoring case
                    // and surrounding whitespace; any other text throws FormatException.
                    obj.enabled = bool.Parse(v1);
                    // int.Parse uses the current culture, which matches the plain ToString calls
                    // in ConvertTo. Text such as "1.5" throws FormatException, and no range is
                    // enforced, so a channel of 0 or 9 is stored as given.
                    obj.imgchannel = int.Parse(v2);
                    obj.defectID = int.Parse(v3);
                    obj.defectClass = v4;
                    obj.modelChannel = int.Parse(v5);
                    // Enum.Parse here is case-sensitive and matches the name ConvertTo wrote. An
                    // unknown name or empty text throws ArgumentException, while numeric text such
                    // as "1" is also accepted and cast to DefectContrast.
                    obj.contrast = (DefectContrast)Enum.Parse(typeof(DefectContrast), v6);

                    // isconnect is hidden from the grid but still occupies position 7, so the
                    // edited text must keep a value there.
                    obj.isconnect = bool.Parse(v7);
                    obj.thredown = int.Parse(v8);
                    obj.threup = int.Parse(v9);
                    obj.threfun = int.Parse(v10);
                    obj.threfunid = int.Parse(v11);
                    // Doubles are parsed with the invariant culture to match how they were
                    // written: "50" or "1.5" read the same on any machine, whereas a locale
                    // writing "1,5" would have split one value across two fields.
                    obj.area = double.Parse(v12, CultureInfo.InvariantCulture);

                    // Position 13 is splitOpen. splitClose has no position, so its value is never
                    // taken from the text.
                    obj.splitOpen = double.Parse(v13, CultureInfo.InvariantCulture);
                    obj.splitLenX = double.Parse(v14, CultureInfo.InvariantCulture);
                    obj.splitLenY = double.Parse(v15, CultureInfo.InvariantCulture);
                    // splitCount and splitNum are whole numbers; a decimal entry throws instead of
                    // being rounded.
                    obj.splitCount = int.Parse(v16);
                    obj.splitNum = int.Parse(v17);
                    // needClose is the last value and was cut using the end-of-string rule above.
                    obj.needClose = bool.Parse(v18);
                    return obj;
                }
            }
            // Reached for non-string input or for a string lacking ':' or ','. The base
            // TypeConverter cannot convert a plain string and throws NotSupportedException.
            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Parameter set holding two thresholds, two area limits, a count and two shrink sizes, shown
    /// through AverageInfoConverter. imgSpace is the only public property outside the converter's
    /// string, so editing the summary text never changes it. Apart from imgchannel (1), every
    /// numeric property starts at 0.
    /// </summary>
    [TypeConverter(typeof(AverageInfoConverter))]
    public class AverageInfo
    {
        /// <summary>
        /// 是否启用
        /// </summary>
        [Category("参数信息"), Description("是否启用，"), DisplayName("启用")]
        [Browsable(true)]
        public bool enabled { get; set; }


        /// <summary>
        /// 检测通道
        /// </summary>
        [Category("参数信息"), Description("检测通道1~3,指相机第n次拍到的照片"), DisplayName("检测通道")]
        public int imgchannel { get; set; }=1;

        /// <summary>
        /// 缺陷类型
        /// </summary>
        [Category("1基本信息"), Description("代表按此算法检出时的缺陷类型"), DisplayName("缺陷类型")]
        [Browsable(true)]
        public int lowthreshold { get; set; }

        /// <summary>
        /// 高阈值
        /// </summary>
        [Category("参数信息"), Description("查找比均值低的范围"), DisplayName("低阈值")]
        [Browsable(true)]
        public int highthreshold { get; set; }

        /// <summary>
        /// 图像空间
        /// </summary>
        [Category("1基本信息"), Description("如果是彩色图片，则区分颜色空间"), DisplayName("图片空间")]
        public ImageSpace imgSpace { get; set; } = ImageSpace.原始;

        /// <summary>
        /// 大面积
        /// </summary>
        [Category("参数信息"), Description("大块区域的最小面积"), DisplayName("大面积")]
        [Browsable(true)]
        public int area { get; set; }


        /// <summary>
        /// 小面积
        /// </summary>
        [Category("参数信息"), Description("小块区域的最小面积"), DisplayName("小面积")]
        [Browsable(true)]
        public int areasmall { get; set; }

        /// <summary>
        /// 小面积个数
        /// </summary>
        [Category("参数信息"), Description("小块区域的最小个数"), DisplayName("数量")]
        [Browsable(true)]
        public int numsmall { get; set; }

        /// <summary>
        /// 往里收缩
        /// </summary>
        [Category("参数信息"), Description("防止误判往内收缩宽度值"), DisplayName("收缩宽度")]
        [Browsable(true)]
        public int erowidth { get; set; }

        /// <summary>
        /// 往里收缩
        /// </summary>
        [Category("参数信息"), Description("防止误判往内收缩宽度值"), DisplayName("收缩高度")]
        [Browsable(true)]
        public int eroheight { get; set; }

    }

    /// <summary>
    /// 自定义参数类型转换方式为普通类型转换
    /// </summary>
    public class AverageInfoConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// 将些对象转换为其他类型
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Advertising string as a target lets the grid display the summary built by ConvertTo;
            // other targets go to the base converter.
            if (destinationType == typeof(string))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// 是否可将指类型转换为些类型
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // String input is accepted so that the edited summary line reaches ConvertFrom.
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }
        /// <summary>
        /// 将此类型转换为string
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Values of any other type, and null, fall through to base.ConvertTo.
            if (destinationType == typeof(string) && value is AverageInfo)
            {
                AverageInfo info = (AverageInfo)value;
                // Nine integer pairs in the order ConvertFrom reads v1 to v9, written with the
                // current culture and read back the same way. Labels such as 低阈值 for lowthreshold
                // need not match DisplayName, because the parser only counts separators.
                return "启用:" + info.enabled.ToString() + ",检测通道:" + info.imgchannel.ToString() + ",低阈值:" + info.lowthreshold.ToString() + ",高阈值:" + info.highthreshold.ToString() + ",大面积:" + info.area.ToString() + ",小面积:" + info.areasmall.ToString() + ",数量:" + info.numsmall.ToString() + ",收缩宽度:" + info.erowidth.ToString() + ",收缩高度:"+ info.eroheight.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }


        /// <summary>
        /// 将它们转换为此类对象
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)//这里可以进行倒序转换，比如：将一个字符串转为AverageInfo对象（注意这里将一个字符串转为对象是真正的倒序过程）
        {
            if (value is string)//将一个字符串转为AverageInfo对象
            {
                string s = value as string;
                // For "启用:False,检测通道:2,..." idx1 = 2 and idx2 = 8, so v1 = Substring(3, 5) =
                // "False".
                int idx1 = s.IndexOf(':');
                int idx2 = s.IndexOf(",");
                if (idx1 != -1 && idx2 != -1)//通过这两个判断就可以得知：如果能够将一个字符串转为对象，那么这个字符串一定有分隔符[:]和[,]
                {
                    string v1 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    // Searching from idx2 + 1 pairs each colon with the comma that ends its value.
                    // If commas run out before v9, idx2 is -1 and Substring throws
                    // ArgumentOutOfRangeException.
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v2 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v3 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v4 = s.Substring(idx1 + 1, idx2 - idx1 - 1);

                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v5 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v6 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v7 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v8 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    // Only v9 may run to the end of the text; if another comma follows it, the
                    // rest is ignored.
                    if (idx2 == -1) idx2 = s.Length;
                    string v9 = s.Substring(idx1 + 1, idx2 - idx1 - 1);

                    
                    // Values are applied to the object from ConverterHelper.CopyOfCurrent.
                    // imgSpace is not assigned and keeps that object's value.
                    AverageInfo obj = ConverterHelper.CopyOfCurrent<AverageInfo>(context);
                    // bool.Parse is case-insensitive, so "true" typed by hand works as well as the
                    // written "True".
                    obj.enabled = bool.Parse(v1);
                    obj.imgchannel = int.Parse(v2);
                    // int.Parse throws FormatException for empty or decimal text and
                    // OverflowException beyond the Int32 range; no thresholds are compared with
                    // each other.
                    obj.lowthreshold = int.Parse(v3);
                    obj.highthreshold = int.Parse(v4);
                    obj.area = int.Parse(v5);
                    obj.areasmall = int.Parse(v6);
                    obj.numsmall = int.Parse(v7);
                    // eroheight is assigned before erowidth, but it takes v9, the ninth pair,
                    // while erowidth takes v8. The value-to-property mapping, not the statement
                    // order, must match ConvertTo, which writes 收缩宽度 before 收缩高度.
                    obj.eroheight = int.Parse(v9);
                    obj.erowidth = int.Parse(v8);
                    return obj;
                }
            }
            // Strings without ':' or ',' and non-string values end here, where the base converter
            // throws NotSupportedException.
            return base.ConvertFrom(context, culture, value);
        }

    }

    /// <summary>
    /// Matching settings whose descriptions give ranges: overLap and greediness 0~1, numLevels 0~10
    /// with 0 meaning the value from model creation, and contrast 1~20. Nothing in this type
    /// enforces those ranges. contrast and imgspace are not in the converter's string and change
    /// only through their own grid entries. numLevels is a double, so fractional levels are
    /// accepted by both the grid and the parser.
    /// </summary>
    [TypeConverter(typeof(MatchInfoConverter))]
    public class MatchInfo
    {
        /// <summary>
        /// 起始角度
        /// </summary>
        [Category("参数信息"), Description("匹配查找范围"), DisplayName("起始角度")]
        [Browsable(true)]
        public double angleStart { get; set; } = -10;

        /// <summary>
        /// 角度范围
        /// </summary>
        [Category("参数信息"), Description("匹配查找范围"), DisplayName("角度范围")]
        public double angleEnd { get; set; } = 20;


        /// <summary>
        /// 最小分数
        /// </summary>
        [Category("参数信息"), Description("匹配最小相似度"), DisplayName("最小分数")]
        [Browsable(true)]
        public double minScore { get; set; } = 75;

        /// <summary>
        /// 重叠度
        /// </summary>
        [Category("参数信息"), Description("0~1，0-返回实例不重叠，1-返回所有实例"), DisplayName("重叠度")]
        [Browsable(true)]
        public double overLap { get; set; } = 0.5;

        /// <summary>
        /// 金字塔层数
        /// </summary>
        [Category("参数信息"), Description("0~10，0-自动使用模板创建时数值，可设置为比自动值稍低"), DisplayName("金字塔层数")]
        [Browsable(true)]
        public double numLevels { get; set; } = 0;

        /// <summary>
        /// 贪婪度
        /// </summary>
        [Category("参数信息"), Description("0~1,越小越容易匹配到，越耗时"), DisplayName("贪婪度")]
        [Browsable(true)]
        public double greediness { get; set; } = 0.9;

        /// <summary>
        /// 对比度
        /// </summary>
        [Category("参数信息"), Description("1~20,越小越容易匹配到，越耗时"), DisplayName("对比度")]
        [Browsable(true)]
        public double contrast { get; set; } = 5;

        /// <summary>
        /// 图片空间
        /// </summary>
        [Category("参数信息"), Description("匹配定位的图片空间"), DisplayName("匹配空间")]
        [Browsable(true)]
        public ImageSpace imgspace { get; set; } = ImageSpace.原始;

    }

    /// <summary>
    /// 自定义参数类型转换方式为普通类型转换
    /// </summary>
    public class MatchInfoConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// 将些对象转换为其他类型
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // String as a target enables the one-line summary in the grid.
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// 将此类型转换为string
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
            object value, Type destinationType)
        {
            // Only a MatchInfo bound for string is formatted; everything else goes to the base
            // converter.
            if (destinationType == typeof(string) && value is MatchInfo)
            {
                MatchInfo dsp = (MatchInfo)value;
                // Six doubles written with the invariant culture, so 0.9 appears as "0.9" rather
                // than "0,9", which the comma split would tear in two. Their order matches v1 to
                // v6 in ConvertFrom. With defaults the text begins "起始角度:-10,角度范围:20,最小分数:75".
                return "起始角度:" + dsp.angleStart.ToString(CultureInfo.InvariantCulture) + ",角度范围:" + dsp.angleEnd.ToString(CultureInfo.InvariantCulture) + ",最小分数:" + dsp.minScore.ToString(CultureInfo.InvariantCulture) + ",重叠度:" + dsp.overLap.ToString(CultureInfo.InvariantCulture) + ",金字塔层数:" + dsp.numLevels.ToString(CultureInfo.InvariantCulture) + ",贪婪度:" + dsp.greediness.ToString(CultureInfo.InvariantCulture) ;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
        /// <summary>
        /// 是否可将指定类型转换为些类型
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // String sources are accepted so typed summary text is routed to ConvertFrom.
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }
        /// <summary>
        /// 将它们转换为此类对象
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value)//这里可以进行倒序转换，比如：将一个字符串转为MatchInfo对象（注意这里将一个字符串转为对象是真正的倒序过程）
        {
            if (value is string)//将一个字符串转为MatchInfo对象
            {
                string s = value as string;
                // For "起始角度:-10,角度范围:20,..." idx1 = 4 and idx2 = 8, so v1 = Substring(5, 3) =
                // "-10".
                int idx1 = s.IndexOf(':');
                int idx2 = s.IndexOf(",");
                if (idx1 != -1 && idx2 != -1)//通过这两个判断就可以得知：如果能够将一个字符串转为对象，那么这个字符串一定有分隔符[:]和[,]
                {
                    string v1 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    // Each step resumes past the previous comma. With fewer than six pairs, idx2
                    // turns -1 early and Substring throws ArgumentOutOfRangeException.
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v2 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v3 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v4 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v5 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    // greediness is last and may end at the end of the string; any text after a
                    // further comma is dropped.
                    if (idx2 == -1) idx2 = s.Length;
                    string v6 = s.Substring(idx1 + 1, idx2 - idx1 - 1);

                    // Values land on the object from ConverterHelper.CopyOfCurrent. contrast and
                    // imgspace are never assigned, so they keep that object's values.
                    MatchInfo dsp = ConverterHelper.CopyOfCurrent<MatchInfo>(context);
                    // Invariant parsing reads "-10" as -10 and also accepts exponent forms such as
                    // "1E-05", which invariant ToString produces for very small doubles.
                    dsp.angleStart = double.Parse(v1, CultureInfo.InvariantCulture);
                    dsp.angleEnd = double.Parse(v2, CultureInfo.InvariantCulture);
                    dsp.minScore = double.Parse(v3, CultureInfo.InvariantCulture);
                    dsp.overLap = double.Parse(v4, CultureInfo.InvariantCulture);
                    // numLevels is parsed as a double, so "2.5" is stored as-is without rounding
                    // to a whole level.
                    dsp.numLevels = double.Parse(v5, CultureInfo.InvariantCulture);
                    dsp.greediness = double.Parse(v6, CultureInfo.InvariantCulture);

                    return dsp;
                }
            }
            // Non-string values and strings missing a separator end here and throw
            // NotSupportedException from the base converter.
            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Parameter set with two gray limits and a difference value, shown through SizeInfoConverter.
    /// defectClass (read-only in the grid), imgSpace and modelChannel are outside the converter's
    /// string. sizeDiff is hidden from the grid but is still written and read, so the text always
    /// carries it.
    /// </summary>
    [TypeConverter(typeof(SizeInfoConverter))]
    public class SizeInfo
    {
        /// <summary>
        /// 是否启用
        /// </summary>
        [Category("参数信息"), Description("是否启用，"), DisplayName("启用")]
        [Browsable(true)]
        public bool enabled { get; set; }

        /// <summary>
        /// 检测通道
        /// </summary>       
        [Category("参数信息"), Description("检测通道1~3,指相机第n次拍到的照片"), DisplayName("检测通道")]
        public int imgchannel { get; set; }=1;

        /// <summary>
        /// 缺陷名称
        /// </summary>
        [Category("1基本信息"), Description("代表按此算法检出时的缺陷类型"), DisplayName("缺陷名称")]
        [Browsable(true), ReadOnly(true)]
        public string defectClass { get; set; }


        /// <summary>
        /// 图片空间
        /// </summary>
        [Category("1基本信息"), Description("如果是彩色图片，则区分颜色空间"), DisplayName("图片空间")]
        public ImageSpace imgSpace { get; set; } = ImageSpace.原始;

        /// <summary>
        /// 定位通道
        /// </summary>       
        [Category("参数信息"), Description("定位通道1~3,指相机第n次拍到的照片"), DisplayName("定位通道")]
        public int modelChannel { get; set; } = 1;

        /// <summary>
        /// 最小值
        /// </summary>
        [Category("参数信息"), Description("计算灰度的范围大于此值"), DisplayName("灰度下限")]
        [Browsable(true)]
        public double sizeMin { get; set; }


        /// <summary>
        /// 最大值
        /// </summary>
        [Category("参数信息"), Description("计算灰度的范围小于此值"), DisplayName("灰度上限")]
        [Browsable(true)]
        public double sizeMax { get; set; }

        /// <summary>
        /// 差值
        /// </summary>
        [Category("参数信息"), Description("差值必须小于此值"), DisplayName("差值")]
        [Browsable(false)]
        public double sizeDiff { get; set; }

    }

    /// <summary>
    /// 自定义参数类型转换方式为普通类型转换
    /// </summary>
    public class SizeInfoConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// 将些对象转换为其他类型
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Declaring string as a target gives the grid its one-line summary of a SizeInfo.
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }



        /// <summary>
        /// 将此类型转换为string
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
            object value, Type destinationType)
        {
            // Only a SizeInfo bound for string is formatted; other values use base.ConvertTo.
            if (destinationType == typeof(string) && value is SizeInfo)
            {
                SizeInfo dsp = (SizeInfo)value;
                // Five pairs in the order v1 to v5. The labels 最小值, 最大值 and 差值 differ from the
                // DisplayNames, but only position counts. With defaults the text is
                // "启用:False,检测通道:1,最小值:0,最大值:0,差值:0".
                return "启用:" + dsp.enabled.ToString()+",检测通道:"+dsp.imgchannel.ToString() + ",最小值:" + dsp.sizeMin.ToString(CultureInfo.InvariantCulture) + ",最大值:" + dsp.sizeMax.ToString(CultureInfo.InvariantCulture) + ",差值:" + dsp.sizeDiff.ToString(CultureInfo.InvariantCulture);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
        /// <summary>
        /// 是否可将指定类型转换为些类型
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // String sources are accepted so the edited summary reaches ConvertFrom.
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }
        /// <summary>
        /// 将它们转换为此类对象
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value)//这里可以进行倒序转换，比如：将一个字符串转为SizeInfo对象（注意这里将一个字符串转为对象是真正的倒序过程）
        {
            if (value is string)//将一个字符串转为SizeInfo对象
            {
                string s = value as string;
                // On the default text above, idx1 = 2 and idx2 = 8, so v1 = "False".
                int idx1 = s.IndexOf(':');
                int idx2 = s.IndexOf(",");
                if (idx1 != -1 && idx2 != -1)//通过这两个判断就可以得知：如果能够将一个字符串转为对象，那么这个字符串一定有分隔符[:]和[,]
                {
                    string v1 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    // Each search resumes after the previous comma; a string with fewer than five
                    // pairs makes Substring throw ArgumentOutOfRangeException.
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v2 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v3 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    string v4 = s.Substring(idx1 + 1, idx2 - idx1 - 1);
                    idx1 = s.IndexOf(':', idx2 + 1);
                    idx2 = s.IndexOf(',', idx2 + 1);
                    // sizeDiff is the final value and may run to the end of the string.
                    if (idx2 == -1) idx2 = s.Length;
                    string v5 = s.Substring(idx1 + 1, idx2 - idx1 - 1);

                    // Values go onto the object from ConverterHelper.CopyOfCurrent. defectClass,
                    // imgSpace and modelChannel are not assigned and keep that object's values.
                    SizeInfo dsp = ConverterHelper.CopyOfCurrent<SizeInfo>(context);
                    dsp.enabled = bool.Parse(v1);
                    dsp.imgchannel = int.Parse(v2);
                    // Invariant parsing accepts "0.5" on any locale. sizeMin is not checked
                    // against sizeMax, so a minimum above the maximum is stored as typed.
                    dsp.sizeMin = double.Parse(v3, CultureInfo.InvariantCulture);
                    dsp.sizeMax = double.Parse(v4, CultureInfo.InvariantCulture);
                    dsp.sizeDiff = double.Parse(v5, CultureInfo.InvariantCulture);
                    return dsp;
                }
            }
            // Non-string input and strings without both separators fall to the base converter,
            // which throws NotSupportedException for plain strings.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
