/*
 * Holds the settings of one inspection region and shows them in a property-grid style editor,
 * where attributes set each property's category, label and description. Reflection rewrites the
 * private flag inside BrowsableAttribute instances to show or hide groups of properties. Assigning
 * InsType triggers that switch: its setter calls SetAvgShow, which runs SetPropertyAttribute once
 * for each defect-settings property. RegionInfoConverter writes a region as one
 * "label:value,label:value" string holding its id, thresholds, areas, region type, rectangle
 * geometry and xmlName, and parses such a string back in the same field order. Offsets, morphology
 * sizes and the defect groups are not part of that string.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// Most properties keep the Browsable value they are declared with. Only those named in
    /// SetAvgShow or TypeChange have that flag rewritten at run time. The numbered Category
    /// prefixes ("01、", "02、" …) keep the groups in order when the editor sorts categories by name.
    /// </summary>
    [DefaultProperty("id")]
    [Description("区域参数")]
    [DisplayName("区域信息")]
    public class RegionInfo
    {

        /// <summary>
        /// Hidden from the editor and marked read-only, yet id is the first value written and read
        /// by RegionInfoConverter.
        /// </summary>
        [Category("01、基本信息"), Description("区域序号，只读且唯一"), DisplayName("序号"), ReadOnly(true),Browsable(false)]
        public int id { get; set; }

        [Category("01、基本信息"), Description("是否启用，默认关闭"), DisplayName("启用"), Browsable(true)]
        public bool enabled { get; set; }

        [Category("01、基本信息"), Description("区域分割方式，默认固定"), DisplayName("区域分割方式"), Browsable(true)]
        public RegionSegType SegType { get; set; }

        [Category("01、基本信息"), Description("如果启用则按照下面灰度范围分割"), DisplayName("是否动态分割"), Browsable(true)]
        public bool isdynamic { get; set; }

        [Category("01、基本信息"), Description("分割检测区域的图片空间"), DisplayName("动态分割空间"), Browsable(true)]
        public ImageSpace imgspace { get; set; } = ImageSpace.原始;

        [Category("01、基本信息"), Description("是否选择最大的区域作为检测区域"), DisplayName("选最大"), Browsable(true)]
        public bool selectstd { get; set; } = true;

        [Category("01、基本信息"), Description("区域断开的像元尺寸(阈值动态/形变动态)"), DisplayName("断开值"), Browsable(true)]
        public double openvalue { get; set; } = 3.5;

         [Category("01、基本信息"), Description("最小灰度，大于此值被分割出"), DisplayName("最小灰度"), Browsable(true)]
        public long minthreshold { get; set; }

        [Category("01、基本信息"), Description("最大灰度，小于此值被分割出"), DisplayName("最大灰度"), Browsable(true)]
        public long maxthreshold { get; set; }

        [Category("01、基本信息"), Description("是否需要转换为凸状"), DisplayName("转换凸状"), Browsable(true)]
        public bool shapetrans { get; set; }

        [Category("01、基本信息"), Description("形变动态分割区域翻转(形变动态)"), DisplayName("是否取反"), Browsable(true)]
        public bool IsReverse { get; set; }

        [Category("01、基本信息"), Description("区域闭合的像元尺寸(阈值动态/形变动态)"), DisplayName("闭合值"), Browsable(true)]
        public double closevalue { get; set; } = 3.5;

        [Category("01、基本信息"), Description("区域断开的像元尺寸(阈值动态/形变动态)"), DisplayName("收缩值"), Browsable(true)]
        public double erovalue { get; set; } = 0;

        [Category("01、基本信息"), Description("区域闭合的像元尺寸(阈值动态/形变动态)"), DisplayName("膨胀值"), Browsable(true)]
        public double dilavalue { get; set; } = 0;

        [Category("01、基本信息"), Description("当此区域检测出缺陷时赋值给小料"), DisplayName("缺陷类型"), Browsable(false)]
        public string DefectName { get; set; }

        [Category("01、基本信息"), Description("当前区域所检测的瑕疵种类"), DisplayName("显示瑕疵种类"), Browsable(false)]
        public InspectType InsType
        {
            get
            {
                return insType;
            }
            set
            {
                this.insType = value;
                // 普通瑕疵 passes true, which shows the two bright/dark groups and hides the other
                // fourteen listed groups. Any other type passes false and does the reverse.
                SetAvgShow(insType == InspectType.普通瑕疵);
            }
        }

        /// <summary>
        /// HeiDianDefect and HeiXianDefect always get bShow, and the other fourteen names get its
        /// negation. MeasureDefect, OffsetDefect and OcrDefect are not listed, so their visibility
        /// never changes here. The names are plain strings, so renaming a property means updating
        /// this list as well.
        /// </summary>
        public void SetAvgShow(bool bShow)
        {
            SetPropertyAttribute(this, "HeiDianDefect", typeof(BrowsableAttribute), "browsable", bShow);
            SetPropertyAttribute(this, "HeiXianDefect", typeof(BrowsableAttribute), "browsable", bShow);
            SetPropertyAttribute(this, "FingerDJ", typeof(BrowsableAttribute), "browsable", !bShow);
            SetPropertyAttribute(this, "SplitDefect", typeof(BrowsableAttribute), "browsable", !bShow);
            SetPropertyAttribute(this, "CBHuanDefect", typeof(BrowsableAttribute), "browsable", !bShow);
            SetPropertyAttribute(this, "CBZhuTiaoDefect", typeof(BrowsableAttribute), "browsable", !bShow);
            SetPropertyAttribute(this, "MesaLostDefect", typeof(BrowsableAttribute), "browsable", !bShow);
            SetPropertyAttribute(this, "AnnualDefect", typeof(BrowsableAttribute), "browsable", !bShow);
            SetPropertyAttribute(this, "BinaryDefect", typeof(BrowsableAttribute), "browsable", !bShow);
            SetPropertyAttribute(this, "PVCanLiuDefect", typeof(BrowsableAttribute), "browsable", !bShow);
            SetPropertyAttribute(this, "StraddleDefect", typeof(BrowsableAttribute), "browsable", !bShow);
            SetPropertyAttribute(this, "DoubleDDefect", typeof(BrowsableAttribute), "browsable", !bShow);
            SetPropertyAttribute(this, "DarkSplitDefect", typeof(BrowsableAttribute), "browsable", !bShow);
            SetPropertyAttribute(this, "ChipErrorDefect", typeof(BrowsableAttribute), "browsable", !bShow);
            SetPropertyAttribute(this, "ScratchesDefect", typeof(BrowsableAttribute), "browsable", !bShow);
            SetPropertyAttribute(this, "SizeGray", typeof(BrowsableAttribute), "browsable", !bShow);
        }

        /// <summary>
        /// Overwrites a private field on the attribute instance that TypeDescriptor reports for one
        /// property. For example, (this, "SplitDefect", typeof(BrowsableAttribute), "browsable",
        /// false) hides the SplitDefect group.
        /// </summary>
        private void SetPropertyAttribute(object obj, string propertyName, System.Type attrType, string attrField, object value)
        {
            PropertyDescriptorCollection all = TypeDescriptor.GetProperties(obj);
            // The property must exist: for an unknown name all[propertyName] is null and this line
            // throws NullReferenceException.
            Attribute attr = all[propertyName].Attributes[attrType];
            // The field name is tried first exactly as given.
            System.Reflection.FieldInfo field = attrType.GetField(attrField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            // The fallback name is built by upper-casing the first letter, so "browsable" becomes
            // "<Browsable>k__BackingField".
            field ??= attrType.GetField("<" + char.ToUpper(attrField[0]) + attrField.Substring(1) + ">k__BackingField", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic); //.NET Core 中为自动属性的后备字段
            if (field != null)  //只有找到指定属性时才提交所指定属性的写入
                field.SetValue(attr, value);
        }

        #region 1基本信息
        [Category("1基本信息"), Description("最小面积，大于此值被选出"), DisplayName("最小面积"),Browsable(false)]
        public long minarea { get; set; }

        [Category("1基本信息"), Description("最大面积，小于此值被选出"), DisplayName("最大面积"), Browsable(false)]
        public long maxarea { get; set; }

        RegionType _regiontype;
        [Category("1基本信息"), Description("区域查找范围类型"), DisplayName("区域类型"), Browsable(false)]
        public RegionType regiontype { get { return _regiontype; } set { _regiontype = value; } }
        #endregion

        #region 2按无角度矩形绘制
        [Category("2按无角度矩形绘制"), Description("起始行，左上角点行坐标"), DisplayName("起始行"), Browsable(false)]
        public double row1 { get; set; }

        [Category("2按无角度矩形绘制"), Description("起始行，左上角点列坐标"), DisplayName("起始列"), Browsable(false)]
        public double col1 { get; set; }

        [Category("2按无角度矩形绘制"), Description("终止行，右下角点行坐标"), DisplayName("终止行"), Browsable(false)]
        public double row2 { get; set; }

        [Category("2按无角度矩形绘制"), Description("终止列，右下角点列坐标"), DisplayName("终止列"), Browsable(false)]
        public double col2 { get; set; }

        [Category("2按无角度矩形绘制"), Description("强制转换，是否强制转换为无角度矩形"), DisplayName("强制转换"), Browsable(false)]
        public bool istrans1 { get; set; }
        #endregion

        #region 3按有角度矩形绘制
         
        [Category("3按有角度矩形绘制"), Description("中心行，中心点行坐标"), DisplayName("中心行"), Browsable(false)]
        public double rowcenter { get; set; }

        [Category("3按有角度矩形绘制"), Description("中心列，中心点列坐标"), DisplayName("中心列"), Browsable(false)]
        public double colcenter { get; set; }

        [Category("3按有角度矩形绘制"), Description("角度°，相对于水平向右，逆时针方向角度"), DisplayName("角度"), Browsable(false)]
        public double phi { get; set; }

        [Category("3按有角度矩形绘制"), Description("长边，角度方向尺寸"), DisplayName("长边"), Browsable(false)]
        public double length1 { get; set; }

        [Category("3按有角度矩形绘制"), Description("宽边，垂直与角度方向尺寸"), DisplayName("宽边"), Browsable(false)]
        public double length2 { get; set; }

        [Category("3按有角度矩形绘制"), Description("强制转换，是否强制转换为有角度矩形"), DisplayName("强制转换"), Browsable(false)]
        public bool istrans2 { get; set; }

        #endregion
        /// <summary>
        /// Initialised directly rather than through InsType, so this default does not run
        /// SetAvgShow. Until InsType is first assigned, every defect group keeps its declared
        /// Browsable(true).
        /// </summary>
        private InspectType insType = InspectType.普通瑕疵;

        [Browsable(false)]
        public string xmlName { get; set; }

        /// <summary>
        /// Switches which rectangle description is editable. 无角度矩形 shows the corner fields
        /// row1/col1/row2/col2 with istrans1 and hides the centre, angle and length fields with
        /// istrans2. Every other RegionType shows the angled set and hides the corner set, so
        /// exactly one of the two groups is browsable after a call.
        /// </summary>
        private void TypeChange(RegionType type)
        {
            var attrType = typeof(BrowsableAttribute);
            var all = TypeDescriptor.GetProperties(this);
            // Only the field name "browsable" is tried here, without the backing-field fallback
            // that SetPropertyAttribute uses.
            var field = attrType.GetField("browsable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (type == RegionType.无角度矩形)
            {
                field.SetValue(all["row1"].Attributes[attrType], true);
                field.SetValue(all["col1"].Attributes[attrType], true);
                field.SetValue(all["row2"].Attributes[attrType], true);
                field.SetValue(all["col2"].Attributes[attrType], true);
                field.SetValue(all["istrans1"].Attributes[attrType], true);

                field.SetValue(all["colcenter"].Attributes[attrType], false);
                field.SetValue(all["rowcenter"].Attributes[attrType], false);
                field.SetValue(all["phi"].Attributes[attrType], false);
                field.SetValue(all["length1"].Attributes[attrType], false);
                field.SetValue(all["length2"].Attributes[attrType], false);
                field.SetValue(all["istrans2"].Attributes[attrType], false);
            }
            else
            {
                field.SetValue(all["row1"].Attributes[attrType], false);
                field.SetValue(all["col1"].Attributes[attrType], false);
                field.SetValue(all["row2"].Attributes[attrType], false);
                field.SetValue(all["col2"].Attributes[attrType], false);
                field.SetValue(all["istrans1"].Attributes[attrType], false);

                field.SetValue(all["colcenter"].Attributes[attrType], true);
                field.SetValue(all["rowcenter"].Attributes[attrType], true);
                field.SetValue(all["phi"].Attributes[attrType], true);
                field.SetValue(all["length1"].Attributes[attrType], true);
                field.SetValue(all["length2"].Attributes[attrType], true);
                field.SetValue(all["istrans2"].Attributes[attrType], true);
            }
        }

        [Category("01、基本信息"), Description("匹配定位之后行坐标补偿偏移(小数,可负)"), DisplayName("行偏移"), Browsable(true)]
        public double OffsetRow { get; set; } = 0;

        [Category("01、基本信息"), Description("匹配定位之后列坐标补偿偏移(小数,可负)"), DisplayName("列偏移"), Browsable(true)]
        public double OffsetCol { get; set; } = 0;

        [Category("01、基本信息"), Description("匹配定位之后角度补偿偏移(小数,可负,单位0.001度)"), DisplayName("角度补偿(/1000弧度)"), Browsable(true)]
        public double OffsetAngle { get; set; } = 0;
        /// <summary>
        /// The defaults allow scaling from 0.7 to 1.3 in each direction, that is 30% either side of
        /// 1.
        /// </summary>
        [Category("01、基本信息"), Description("形变模板匹配时Row方向最小型变量"), DisplayName("RMin"), Browsable(true)]
        public double ScalRMin { get; set; } = 0.7;
        [Category("01、基本信息"), Description("形变模板匹配时Row方向最大型变量"), DisplayName("RMax"), Browsable(true)]
        public double ScalRMax { get; set; } = 1.3;
        [Category("01、基本信息"), Description("形变模板匹配时Column方向最小型变量"), DisplayName("CMin"), Browsable(true)]
        public double ScalCMin { get; set; } = 0.7;
        [Category("01、基本信息"), Description("形变模板匹配时Row方向最小型变量"), DisplayName("CMax"), Browsable(true)]
        public double ScalCMax { get; set; } = 1.3;

        [Category("01、基本信息"), Description("需要扣除前景保存原图时启用"), DisplayName("是否作为保存原图扣除区域"), Browsable(true)]
        public bool isReduce { get; set; } = false;

        [Category("01、基本信息"), Description("对要扣除的区域做形态学收缩"), DisplayName("扣除区域收缩"), Browsable(true)]
        public double reduceErosion { get; set; } = 0;

        [Category("01、基本信息"), Description("对要扣除的区域做形态学膨胀"), DisplayName("扣除区域膨胀"), Browsable(true)]
        public double reduceDilation { get; set; } = 0;
        [Category("01、基本信息"), Description("区域组合类型，作为去除区域序号必须在前"), DisplayName("区域组合"), Browsable(true)]
        public GroupType GPType { get; set; } = GroupType.不作处理;

        /// <summary>
        /// Each defect group starts as a default-constructed instance, so none of these properties
        /// is null on a new RegionInfo. HeiDianDefect and HeiXianDefect share the DefectInfo type;
        /// each other group has its own settings type.
        /// </summary>
        [Category("02、亮暗瑕疵缺陷"), Browsable(true)]
        public DefectInfo HeiDianDefect { get; set; } = new();

        [Category("03、亮暗瑕疵缺陷"), Browsable(true)]
        public DefectInfo HeiXianDefect { get; set; } = new();

        [Category("04、Finger多金"), Browsable(true)]
        public FingerDuoJin FingerDJ { get; set; } = new();

        [Category("05、断开缺陷"), Browsable(true)]
        public SplitInfo SplitDefect { get; set; } = new();

        [Category("06、CB环异常"), Browsable(true)]
        public CBHuanInfo CBHuanDefect { get; set; } = new();
        [Category("07、CB主条异常"), Browsable(true)]
        public CBZhuTiaoInfo CBZhuTiaoDefect { get; set; } = new();

        [Category("08、Mesa缺失"), Browsable(true)]
        public MesaLostInfo MesaLostDefect { get; set; } = new();
        [Category("09、圈状缺陷"), Browsable(true)]
        public AnnualInfo AnnualDefect { get; set; } = new();

        [Category("10、Bin值缺陷"), Browsable(true)]
        public BinaryInfo BinaryDefect { get; set; } = new();

        [Category("11、PV残留缺陷"), Browsable(true)]
        public PVCanLiuInfo PVCanLiuDefect { get; set; } = new();

        [Category("12、跨区域缺陷"), Browsable(true)]
        public StraddleDefectInfo StraddleDefect { get; set; } = new();

        [Category("13、多胞多晶缺陷"), Browsable(true)]
        public DoubleDDefectInfo DoubleDDefect { get; set; } = new();

        [Category("14、暗断线"), Browsable(true)]
        public DarkSplitInfo DarkSplitDefect { get; set; } = new();
        [Category("15、晶粒错误"), Browsable(true)]
        public ChipErrorInfo ChipErrorDefect { get; set; } = new();

        [Category("16、划痕检测"), Browsable(true)]
        public ScratchesInfo ScratchesDefect { get; set; } = new();

        [Category("17、灰度计算"), Browsable(true)]
        public SizeInfo SizeGray { get; set; } = new();
        [Category("18、尺寸测量"), Browsable(true)]
        public MeasureInfo MeasureDefect { get; set; } = new();

        [Category("19、LD偏移"), Browsable(true)]
        public LocOffsetInfo OffsetDefect { get; set; } = new();

        [Category("20、OCR识别"), Browsable(true)]
        public OcrInfo OcrDefect { get; set; } = new();
    }


    /// <summary>
    /// Adds a string round trip for RegionInfo. As an ExpandableObjectConverter it also exposes the
    /// object's sub-properties for expansion wherever it is applied.
    /// </summary>
    public class RegionInfoConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// String is accepted in both directions; every other type is left to the base converter.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// The order of values here is the contract with ConvertFrom, which ignores the labels and
        /// reads values purely by position.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object? value, System.Type destinationType)
        {
            if (destinationType == typeof(string) && value is RegionInfo)
            {
                RegionInfo nr = (RegionInfo)value;

                // Doubles are written with the invariant culture, so their decimal separator is
                // always '.' and cannot be confused with the ',' between fields. Ints, bools and
                // the enum use the default ToString. xmlName goes last because the reader takes it
                // as the rest of the string.
                return "序号:" + nr.id.ToString() + ",启用:" + nr.enabled.ToString() + ",最小灰度:" + nr.minthreshold.ToString() + ",最大灰度:" + nr.maxthreshold.ToString() + ",最小面积:" + nr.minarea.ToString() + ",最大面积:" + nr.maxarea.ToString() + ",区域类型:" + nr.regiontype.ToString() + ",起始行:" + nr.row1.ToString(CultureInfo.InvariantCulture) + ",起始列:" + nr.col1.ToString(CultureInfo.InvariantCulture) + ",终止行:" + nr.row2.ToString(CultureInfo.InvariantCulture) +
                        ",终止列:" + nr.col2.ToString(CultureInfo.InvariantCulture) + ",强制转换:" + nr.istrans1.ToString() + ",中心行:" + nr.rowcenter.ToString(CultureInfo.InvariantCulture) + ",中心列:" + nr.colcenter.ToString(CultureInfo.InvariantCulture) + ",角度:" + nr.phi.ToString(CultureInfo.InvariantCulture) + ",长边:" + nr.length1.ToString(CultureInfo.InvariantCulture) + ",宽边:" + nr.length2.ToString(CultureInfo.InvariantCulture) + ",强制转换:" + nr.istrans2.ToString() + ",xmlName:" + nr.xmlName;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Parses the string produced by ConvertTo. Any exception thrown while parsing is caught
        /// and logged, and control then falls through to base.ConvertFrom.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    string str = (string)value;
                    // Throughout parsing, colon and comma bracket the current value, which lies
                    // between its label's ':' and the next ','.
                    int colon = str.IndexOf(':');
                    int comma = str.IndexOf(',');

                    //取当前冒号与逗号之间的值，并移到下一项
                    string NextField()
                    {
                        // Worked example: for "序号:3,启用:True,…" the first call has colon 2 and
                        // comma 4 and returns Substring(3, 1) = "3". It then moves colon to 7 and
                        // comma to 12, so the second call returns "True".
                        string field = str.Substring(colon + 1, comma - colon - 1);
                        // Both searches start just after the current comma, so separators are
                        // consumed left to right. A value that itself contained ',' would shift
                        // every later field by one.
                        colon = str.IndexOf(':', comma + 1);
                        comma = str.IndexOf(',', comma + 1);
                        return field;
                    }

                    // Only the first ':' and ',' are checked here. If a later separator is
                    // missing, comma becomes -1 and Substring throws inside the try.
                    if (colon != -1 && comma != -1)
                    {
                        // The parsed values are written onto the object that
                        // ConverterHelper.CopyOfCurrent returns for this context. Every property
                        // not in the string, such as the offsets and defect groups, keeps whatever
                        // value that object carries.
                        RegionInfo info = ConverterHelper.CopyOfCurrent<RegionInfo>(context);
                        info.id = int.Parse(NextField());
                        info.enabled = bool.Parse(NextField());
                        info.minthreshold = int.Parse(NextField());
                        info.maxthreshold = int.Parse(NextField());
                        info.minarea = int.Parse(NextField());
                        info.maxarea = int.Parse(NextField());
                        // Enum.Parse accepts the member name that ConvertTo wrote; a numeric
                        // string is also accepted.
                        info.regiontype = (RegionType)Enum.Parse(typeof(RegionType), NextField());
                        info.row1 = double.Parse(NextField(), CultureInfo.InvariantCulture);
                        info.col1 = double.Parse(NextField(), CultureInfo.InvariantCulture);
                        info.row2 = double.Parse(NextField(), CultureInfo.InvariantCulture);
                        info.col2 = double.Parse(NextField(), CultureInfo.InvariantCulture);
                        info.istrans1 = bool.Parse(NextField());
                        info.rowcenter = double.Parse(NextField(), CultureInfo.InvariantCulture);
                        info.colcenter = double.Parse(NextField(), CultureInfo.InvariantCulture);
                        info.phi = double.Parse(NextField(), CultureInfo.InvariantCulture);
                        info.length1 = double.Parse(NextField(), CultureInfo.InvariantCulture);
                        info.length2 = double.Parse(NextField(), CultureInfo.InvariantCulture);
                        info.istrans2 = bool.Parse(NextField());
                        // At this point colon is the ':' after "xmlName", so the whole remainder,
                        // commas and colons included, becomes xmlName. A null xmlName written by
                        // ConvertTo therefore comes back as an empty string.
                        info.xmlName = str.Substring(colon + 1);
                        return info;
                    }
                }
                catch (Exception ex)
                {
                    // The rejected input and the full exception text are logged; nothing is
                    // rethrown here.
                    AppLog.Error("无法将“" + (string)value + "”转换为RegionInfo类型。" + ex.ToString());
                }
            }

            // Reached for non-string input, for strings without ':' or ',', and after a logged
            // parse failure.
            return base.ConvertFrom(context, culture, value);
        }

    }
}
