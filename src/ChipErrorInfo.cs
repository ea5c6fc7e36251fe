/*
 * Holds the settings for the die check and shows them in a property grid. The settings are two
 * defect ID and name pairs, image channel and space, template index, gray thresholds, minimum
 * area, minimum spacing, and one ChipLocInfo for each of the red, green and blue dies.
 * ChipErrorInfoConverter writes a short summary of only the enabled flag, channel, first defect
 * pair and template index. Its ConvertFrom hands all input to the base converter, while the nested
 * ChipLocInfo values expand through their own converter.
 */
using System;
using System.ComponentModel;

namespace Sense.Algorithm.Chip
{
    //晶粒检测
    [TypeConverter(typeof(ChipErrorInfoConverter))]
    public class ChipErrorInfo
    {
        //是否启用
        [Category("基本信息"), Description("是否启用，")]
        [DisplayName("启用")]
        [Browsable(true)]
        public bool enabled { get; set; }

        //缺陷类型
        [Category("基本信息"), Description("代表按此算法检出时的缺陷类型")]
        [DisplayName("缺陷类型(少晶粒)")]
        [Browsable(true)]
        public int defectID { get; set; }
        //缺陷名称
        [Category("基本信息"), Description("代表按此算法检出时的缺陷类型")]
        [DisplayName("缺陷名称(少晶粒)")]
        [Browsable(true)]
        [ReadOnly(true)]
        public string defectClass { get; set; }

        //缺陷类型
        [Category("基本信息"), Description("代表按此算法检出时的缺陷类型")]
        [DisplayName("缺陷类型(晶粒错误)")]
        [Browsable(true)]
        public int defectID1 { get; set; }
        //缺陷名称
        [Category("基本信息"), Description("代表按此算法检出时的缺陷类型")]
        [DisplayName("缺陷名称(晶粒错误)")]
        [Browsable(true)]
        [ReadOnly(true)]
        public string defectClass1 { get; set; }

        //检测通道
        [Category("基本信息"), Description("检测通道1~4,指相机第n次拍到的照片")]
        [DisplayName("检测通道")]
        public int imgchannel { get; set; } = 1;

        /// <summary>
        /// Defaults to ImageSpace.原始. Its category string "1基本信息" differs from the "基本信息" used by
        /// the surrounding properties, so a property grid lists it in a separate group.
        /// </summary>
        [Category("1基本信息"), Description("如果是彩色图片，则区分颜色空间")]
        [DisplayName("图片空间")]
        public ImageSpace imgSpace { get; set; } = ImageSpace.原始;

        //模板序号
        [Category("基本信息"), Description("区域转换的模板序号0~1")]
        [DisplayName("模板序号")]
        [Browsable(true)]
        public int modelChannel { get; set; } = 1;


        //阈值1
        [Category("参数信息"), Description("先查找黑色区域的灰度上限")]
        [DisplayName("灰度阈值1")]
        [Browsable(false)]
        public int ThreValue1 { get; set; } = 10;

        //阈值2
        [Category("参数信息"), Description("查找晶粒区域的灰度下限")]
        [DisplayName("灰度阈值2")]
        [Browsable(false)]
        public int ThreValue2 { get; set; } = 30;

        //最小面积
        [Category("参数信息"), Description("查找晶粒区域的面积下限")]
        [DisplayName("最小面积")]
        [Browsable(false)]
        public int MinArea { get; set; } = 500;

        //晶粒间距最小值
        [Category("参数信息"), Description("判断晶粒间距，小于此值判为NG")]
        [DisplayName("晶粒间距最小值")]
        [Browsable(true)]
        public double DistanceDiff { get; set; } = 2;

        /// <summary>
        /// Each colour starts with its own ChipLocInfo instance created with the object, so none is
        /// null unless a caller assigns null.
        /// </summary>
        [Category("参数信息"), Description("红晶粒的位置信息")]
        [DisplayName("红晶粒")]
        [Browsable(true)]
        public ChipLocInfo RedLoc { get; set; } = new ChipLocInfo();
        /// <summary>
        /// Same layout as RedLoc; only the colour this location describes differs.
        /// </summary>
        [Category("参数信息"), Description("绿晶粒的位置信息")]
        [DisplayName("绿晶粒")]
        [Browsable(true)]
        public ChipLocInfo GreenLoc { get; set; } = new ChipLocInfo();
        [Category("参数信息"), Description("蓝晶粒的位置信息")]
        [DisplayName("蓝晶粒")]
        [Browsable(true)]
        public ChipLocInfo BlueLoc { get; set; } = new ChipLocInfo();

    }
    /// <summary>
    /// Converter for ChipErrorInfo; the summary string it produces is for display only.
    /// </summary>
    public class ChipErrorInfoConverter : ExpandableObjectConverter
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
            // String is the only target added here; other targets go to the base converter.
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
            // The summary leaves out defectID1, defectClass1, the thresholds, the spacing and the
            // three ChipLocInfo values; these are reachable by expanding the object.
            if (destinationType == typeof(string) && value is ChipErrorInfo)
            {
                ChipErrorInfo info = (ChipErrorInfo)value;
                // Uses the same label:value, comma-joined layout as the other converters, with
                // five fields.
                return "启用:" + info.enabled.ToString() + ",检测通道:" + info.imgchannel.ToString() +
                  ",缺陷类型:" + info.defectID.ToString() + ",缺陷名称:" + info.defectClass + ",模板序号:" + info.modelChannel.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object? ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // No string parsing is done here; every value is passed to the
            // ExpandableObjectConverter base.
            return base.ConvertFrom(context, culture, value);
        }
        #endregion
    }
}
