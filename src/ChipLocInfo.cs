/*
 * Describes how one colour of die is located: its defect ID, minimum match score, long- and
 * short-side bounds of the angled rectangle, gray range, opening value, minimum rectangularity and
 * allowed angle deviation. ChipLocInfoConverter shows a comma-joined line of some of these values
 * and passes any text input to its base converter.
 */
using System;
using System.ComponentModel;

namespace Sense.Algorithm.Chip
{
    [TypeConverter(typeof(ChipLocInfoConverter))]
    public class ChipLocInfo
    {
        [Category("参数信息"), Description("与此区域的晶粒颜色对应")]
        [DisplayName("缺陷类别")]
        [Browsable(true)]
        public int defectID { get; set; }

        [Category("参数信息"), Description("查找晶粒匹配最小分数")]
        [DisplayName("最小分数")]
        [Browsable(true)]
        public int MinScore { get; set; } = 70;

        /// <summary>
        /// The Length1 bounds (15 to 25 by default) apply to the long side of the rotated
        /// rectangle. The Length2 bounds (7 to 17) apply to the short side.
        /// </summary>
        [Category("参数信息"), Description("带角度矩形长边尺寸下限")]
        [DisplayName("Len1下限")]
        [Browsable(true)]
        public double Length1Down { get; set; } = 15;

        [Category("参数信息"), Description("带角度矩形长边尺寸上限")]
        [DisplayName("Len1上限")]
        [Browsable(true)]
        public double Length1Up { get; set; } = 25;


        [Category("参数信息"), Description("带角度矩形窄边尺寸下限")]
        [DisplayName("Len2下限")]
        [Browsable(true)]
        public double Length2Down { get; set; } = 7;

        [Category("参数信息"), Description("带角度矩形窄边尺寸上限")]
        [DisplayName("Len2上限")]
        [Browsable(true)]
        public double Length2Up { get; set; } = 17;

        /// <summary>
        /// GrayDown and GrayUp bound the gray values used when searching; the default range of 30
        /// to 255 reaches the top of an 8-bit scale.
        /// </summary>
        [Category("参数信息"), Description("查找晶粒时的灰度下限")]
        [DisplayName("灰度下限")]
        [Browsable(true)]
        public double GrayDown { get; set; } = 30;


        [Category("参数信息"), Description("查找晶粒时的灰度上限")]
        [DisplayName("灰度上限")]
        [Browsable(true)]
        public double GrayUp { get; set; } = 255;


        [Category("参数信息"), Description("查找到晶粒区域后断开")]
        [DisplayName("断开值")]
        [Browsable(true)]
        public double OpenValue { get; set; } = 4.5;


        [Category("参数信息"), Description("晶粒区域的最小矩形度")]
        [DisplayName("最小矩形度")]
        [Browsable(true)]
        public double MinRecty { get; set; } = 0.75;


        [Category("参数信息"), Description("晶粒角度与垂直方向角度偏差")]
        [DisplayName("最大角度偏差")]
        [Browsable(true)]
        public double AngleDiff { get; set; } = 5;
    }

    public class ChipLocInfoConverter : ExpandableObjectConverter
    {
        #region 公共功能
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ChipLocInfo)
            {
                ChipLocInfo config = (ChipLocInfo)value;
                // Writes defectID followed by the length and gray bounds, separated by bare commas
                // with no labels. With the defaults this gives "0,15,25,7,17,30,255". MinScore,
                // OpenValue, MinRecty and AngleDiff are not included.
                return config.defectID.ToString() + "," + config.Length1Down.ToString() + "," + config.Length1Up.ToString() + "," +
                  config.Length2Down.ToString() + "," + config.Length2Up.ToString() + "," + config.GrayDown.ToString() + "," +
                  config.GrayUp.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object? ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Text input is not parsed here; it goes to the base converter.
            return base.ConvertFrom(context, culture, value);
        }
        #endregion
    }
}
