/*
 * Describes one measurement region: its position label, whether it runs, the shape being measured,
 * a linear conversion y = k * x + b, the accepted real-size range, and per-shape parameters
 * grouped by numbered categories in a property grid. SetAvgShow switches which shape parameters
 * the grid shows by using reflection to rewrite the value inside each property's
 * BrowsableAttribute. MeasureInfoConverter renders six of the fields as a comma-separated
 * label:value line. It parses that line back onto the object ConverterHelper.CopyOfCurrent
 * returns, so the fields it leaves out are not set from the text.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// 缺陷识别类，用于分标记的识别
    /// </summary>
    [TypeConverter(typeof(MeasureInfoConverter))]
    public class MeasureInfo
    {
        /// <summary>
        /// 是否启用这个特征
        /// </summary>
        [Category("1基本信息")]
        [Description("代表按此算法检出时的缺陷类型")]
        [DisplayName("缺陷名称")]
        [Browsable(true)]
        [ReadOnly(true)]
        public string defectClass { get; set; }

         /// <summary>
         /// Its category 基本信息 lacks the leading 1 that the neighbouring properties use, so the grid
         /// lists it in a group of its own.
         /// </summary>
         [Category("基本信息")]
        [Description("1基本信息:代表按此算法检出时的缺陷类型")]
        [DisplayName("缺陷类型")]
        [Browsable(true)]
        public int defectID { get; set; }

        /// <summary>
        /// Defaults to 圆直径; the converter writes this value by its enum member name and reads it
        /// back by name.
        /// </summary>
        [Category("1基本信息")]
        [Description("1基本信息:测量类型，0-圆形直径，1-平行边距离")]
        [DisplayName("测量类型")]
        [Browsable(true)]
        public MeaShapeType MeaType { get; set; } = MeaShapeType.圆直径;

        /// <summary>
        /// 是否显示平均灰度
        /// </summary>
        /// <param name="bShow"></param>
        public void SetAvgShow(bool bShow)
        {
            // With bShow true, the two circle gray limits become visible and the six parallel-edge
            // properties are hidden; with false it is the reverse. The rectangle area and
            // line-angle properties are left as they are. Each named property must exist and carry
            // a BrowsableAttribute, which all eight named here do.
            SetPropertyAttribute(this, "ThreDown", typeof(BrowsableAttribute), "browsable", bShow);
            SetPropertyAttribute(this, "ThreUp", typeof(BrowsableAttribute), "browsable", bShow);
            SetPropertyAttribute(this, "EdgeDir", typeof(BrowsableAttribute), "browsable", !bShow);
            SetPropertyAttribute(this, "EdgePola1", typeof(BrowsableAttribute), "browsable", !bShow);
            SetPropertyAttribute(this, "SeleType1", typeof(BrowsableAttribute), "browsable", !bShow);
            SetPropertyAttribute(this, "EdgePola2", typeof(BrowsableAttribute), "browsable", !bShow);
            SetPropertyAttribute(this, "SeleType2", typeof(BrowsableAttribute), "browsable", !bShow);
            SetPropertyAttribute(this, "EdgeThre", typeof(BrowsableAttribute), "browsable", !bShow);
        }
        /// <summary>
        /// Looks up the descriptor for propertyName on obj, takes the attribute of attrType from
        /// it, finds that attribute's private field named attrField and overwrites it with value.
        /// The attribute object comes from TypeDescriptor's per-type metadata, so the change shows
        /// through the descriptors of every MeasureInfo, not only obj. A missing property,
        /// attribute or field each ends in an exception rather than doing nothing.
        /// </summary>
        private void SetPropertyAttribute(object obj, string propertyName, Type attrType, string attrField, object value)
        {
            //获得对象的属性集合
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(obj);
            //获得指定属性上的特性
            Attribute attr = pdc[propertyName].Attributes[attrType];
            //获得特性中当前字段的信息
            FieldInfo fd = attrType.GetField(attrField, BindingFlags.NonPublic | BindingFlags.Instance);
            // For attrField browsable, the fallback name is <Browsable>k__BackingField: the first
            // letter is upper-cased and wrapped in the auto-property backing-field pattern.
            fd ??= attrType.GetField("<" + char.ToUpper(attrField[0]) + attrField.Substring(1) + ">k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance); //.NET Core 中为自动属性的后备字段
            //更改特性中字段的值
            fd.SetValue(attr, value);
        }

        /// <summary>
        /// Written first in the converter's text, so a colon or comma inside the position breaks
        /// parsing. For example, A,B yields A as the position, and the next search then finds a
        /// comma before its colon, giving a negative Substring length, which throws.
        /// </summary>
        [Category("1基本信息")]
        [Description("1基本信息:代表此区域的测量位置点，显示列表名称")]
        [DisplayName("测量位置")]
        [Browsable(true)]
        public string MeaPosition { get; set; } = "其他";

        [Category("1基本信息")]
        [Description("1基本信息:是否开启当前区域测量")]
        [DisplayName("启用")]
        [Browsable(true)]
        public bool Enabled { get; set; } = false;

        /// <summary>
        /// 公式变换参数
        /// </summary>
        [Category("1基本信息")]
        [Description("1基本信息:公式 y = k * x + b中的k")]
        [DisplayName("转换比例")]
        [Browsable(true)]
        public double SizeKValue { get; set; } = 1.0d;

        /// <summary>
        /// 公式变换参数
        /// </summary>
        [Category("1基本信息")]
        [Description("1基本信息:公式 y = k * x + b中的b")]
        [DisplayName("转换补偿")]
        [Browsable(true)]
        public double SizeBValue { get; set; } = 0.0d;

        /// <summary>
        /// The default accepted range is 5 to 50. Only this lower bound is part of the converter's
        /// text, so a text edit never sets RealSizeUp.
        /// </summary>
        [Category("1基本信息")]
        [Description("1基本信息:合格的尺寸范围下限")]
        [DisplayName("真值下限")]
        [Browsable(true)]
        public double RealSizeDown { get; set; } = 5;

        [Category("1基本信息")]
        [Description("1基本信息:合格的尺寸范围上限")]
        [DisplayName("真值上限")]
        [Browsable(true)]
        public double RealSizeUp { get; set; } = 50;

        [Category("参数信息")]
        [Description("1基本信息:检测通道1~3,指相机第n次拍到的照片")]
        [DisplayName("检测通道")]
        public int imgchannel { get; set; } = 1;

        [Category("1基本信息")]
        [Description("1基本信息:如果是彩色图片，则区分颜色空间")]
        [DisplayName("图片空间")]
        public ImageSpace imgSpace { get; set; } = ImageSpace.原始;


        [Category("参数信息")]
        [Description("1基本信息:定位通道1~3,指相机第n次拍到的照片")]
        [DisplayName("定位通道")]
        public int modelChannel { get; set; } = 1;

        /// <summary>
        /// The setter stores any string; no check against the seven names listed in the description
        /// happens here.
        /// </summary>
        [Category("1基本信息")]
        [Description("1基本信息:只能是固定的英文,\"red\",\"blue\",\"green\",\"cyan\",\"magenta\",\"yellow\",\"orange\"")]
        [DisplayName("显示颜色")]
        [Browsable(true)]
        public string ShowColor { get; set; } = "red";

        /// <summary>
        /// Shown or hidden together with ThreUp by SetAvgShow; the defaults give a gray band of 100
        /// to 200.
        /// </summary>
        [Category("2圆直径")]
        [Description("2圆直径:测量圆基本区域灰度下限")]
        [DisplayName("灰度下限")]
        [Browsable(true)]
        public double ThreDown { get; set; } = 100;

        [Category("2圆直径")]
        [Description("2圆直径:测量圆基本区域灰度上限")]
        [DisplayName("灰度上限")]
        [Browsable(true)]
        public double ThreUp { get; set; } = 200;

        /// <summary>
        /// This and the next five properties are hidden by SetAvgShow(true) and shown by
        /// SetAvgShow(false).
        /// </summary>
        [Category("3平行边")]
        [Description("3平行边:要查找的边界方向")]
        [DisplayName("平行边方向")]
        [Browsable(true)]
        public EdgeDir EdgeDir { get; set; } = EdgeDir.水平;

        [Category("3平行边")]
        [Description("3平行边:测量平行边方向")]
        [DisplayName("平边极性方向1")]
        [Browsable(true)]
        public EdgePolarity EdgePola1 { get; set; } = EdgePolarity.白到黑;

        [Category("3平行边")]
        [Description("3平行边:查找边界位置")]
        [DisplayName("位置1")]
        [Browsable(true)]
        public SelectType SeleType1 { get; set; } = SelectType.第一个;

        [Category("3平行边")]
        [Description("3平行边:测量平行边方向")]
        [DisplayName("平边极性方向2")]
        [Browsable(true)]
        public EdgePolarity EdgePola2 { get; set; } = EdgePolarity.黑到白;

        [Category("3平行边")]
        [Description("3平行边:查找边界位置")]
        [DisplayName("位置2")]
        [Browsable(true)]
        public SelectType SeleType2 { get; set; } = SelectType.第一个;

        [Category("3平行边")]
        [Description("3平行边:查找边界灰度差")]
        [DisplayName("灰度差")]
        [Browsable(true)]
        public double EdgeThre { get; set; } = 30;

        /// <summary>
        /// SetAvgShow never touches these area limits or the line-angle properties below, so their
        /// visibility stays as declared.
        /// </summary>
        [Category("4矩形长宽")]
        [Description("4矩形长宽:测量矩形长宽面积下限")]
        [DisplayName("面积下限")]
        [Browsable(true)]
        public double AreaDown { get; set; } = 50;

        [Category("4矩形长宽")]
        [Description("4矩形长宽:测量矩形长宽面积上限")]
        [DisplayName("面积上限")]
        [Browsable(true)]
        public double AreaUp { get; set; } = 2000000;

        [Category("5直线角度")]
        [Description("5直线角度:测量直线角度第一条的方向")]
        [DisplayName("直线方向1")]
        [Browsable(true)]
        public EdgeDir EdgeDir1 { get; set; } = EdgeDir.水平;

        [Category("5直线角度")]
        [Description("5直线角度:测量直线角度第一条的单次宽度")]
        [DisplayName("直线宽度1")]
        [Browsable(true)]
        public double EdgeWidth1 { get; set; } = 10;

        [Category("5直线角度")]
        [Description("5直线角度:测量直线角度第二条的方向")]
        [DisplayName("直线方向2")]
        [Browsable(true)]
        public EdgeDir EdgeDir2 { get; set; } = EdgeDir.垂直;

        [Category("5直线角度")]
        [Description("5直线角度:测量直线角度第二条的单次宽度")]
        [DisplayName("直线宽度2")]
        [Browsable(true)]
        public double EdgeWidth2 { get; set; } = 10;

        /// <summary>
        /// Hidden from the grid and not part of the converter text.
        /// </summary>
        [Category("1基本信息")]
        [Description("")]
        [DisplayName("是否有文件")]
        [Browsable(false)]
        public bool HasFile { get; set; } = false;

    }
    public class MeasureInfoConverter : ExpandableObjectConverter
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
            if (destinationType == typeof(string) && value is MeasureInfo)
            {
                MeasureInfo st = (MeasureInfo)value;
                // Six fields in this order: position, enabled, shape type, k, b and lower size
                // limit. Doubles use the invariant culture, so no comma can appear inside a
                // number.
                return $"测量位置:{st.MeaPosition}" +
                    $",启用:{st.Enabled}" +
                    $",测量类型:{st.MeaType}" +
                    $",转换比例:{st.SizeKValue.ToString(CultureInfo.InvariantCulture)}" +
                    $",转换补偿:{st.SizeBValue.ToString(CultureInfo.InvariantCulture)}" +
                    $",真值下限:{st.RealSizeDown.ToString(CultureInfo.InvariantCulture)}";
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
                int firstColon = ((string)value).IndexOf(':');
                int firstComma = ((string)value).IndexOf(",");
                if (firstColon != -1 && firstComma != -1)
                {
                    // Each field lies between the next colon and the next comma after the previous
                    // comma. The text needs at least five commas, or a -1 index makes Substring
                    // throw.
                    string MeaPosition = ((string)value).Substring(((string)value).IndexOf(':') + 1, ((string)value).IndexOf(",") - ((string)value).IndexOf(':') - 1);
                    int firstColon0 = ((string)value).IndexOf(':', ((string)value).IndexOf(',') + 1);
                    int firstComma0 = ((string)value).IndexOf(',', ((string)value).IndexOf(',') + 1);

                    string Enabled = ((string)value).Substring(firstColon0 + 1, firstComma0 - firstColon0 - 1);
                    int firstColon1 = ((string)value).IndexOf(':', firstComma0 + 1);
                    int firstComma1 = ((string)value).IndexOf(',', firstComma0 + 1);

                    string MeaType = ((string)value).Substring(firstColon1 + 1, firstComma1 - firstColon1 - 1);
                    int firstColon2 = ((string)value).IndexOf(':', firstComma1 + 1);
                    int firstComma2 = ((string)value).IndexOf(',', firstComma1 + 1);

                    string SizeKValue = ((string)value).Substring(firstColon2 + 1, firstComma2 - firstColon2 - 1);
                    int firstColon3 = ((string)value).IndexOf(':', firstComma2 + 1);
                    int firstComma3 = ((string)value).IndexOf(',', firstComma2 + 1);

                    string SizeBValue = ((string)value).Substring(firstColon3 + 1, firstComma3 - firstColon3 - 1);
                    int firstColon4 = ((string)value).IndexOf(':', firstComma3 + 1);

                    // The last field runs to the end of the text, so anything after the lower size
                    // limit becomes part of that number and fails to parse.
                    string RealSizeDown = ((string)value).Substring(firstColon4 + 1);

                    MeasureInfo info = ConverterHelper.CopyOfCurrent<MeasureInfo>(context);
                    info.MeaPosition = MeaPosition;
                    info.Enabled = bool.Parse(Enabled);
                    // Enum.Parse here accepts a member name, matched case-sensitively, or a
                    // number, and throws ArgumentException for an unknown name.
                    info.MeaType = (MeaShapeType)Enum.Parse(typeof(MeaShapeType), MeaType);
                    info.SizeKValue = double.Parse(SizeKValue, CultureInfo.InvariantCulture);
                    info.SizeBValue = double.Parse(SizeBValue, CultureInfo.InvariantCulture);
                    info.RealSizeDown = double.Parse(RealSizeDown, CultureInfo.InvariantCulture);
                    return info;

                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
