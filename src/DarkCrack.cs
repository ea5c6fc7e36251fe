/*
 * Holds the settings for dark-crack detection as auto-properties with default values and no logic
 * of its own. Every property carries the same Category, a DisplayName and Browsable(true), so a
 * property grid lists them all in one group under their Chinese labels and can edit each one
 * directly.
 */
using System.ComponentModel;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// 暗裂特征参数类
    /// </summary>
    public class DarkCrack
    {
        /// <summary>
        /// Defaults to false, so a new instance starts with dark-crack detection switched off.
        /// </summary>
        [Category("参数信息")]
        [Description("是否启用暗裂检测")]
        [DisplayName("启用")]
        [Browsable(true)]
        public bool enable { get; set; } = false;

        /// <summary>
        /// Default 55 for the material gray upper limit, while the substrate lower limit below
        /// defaults to 80, which leaves a band from 55 to 80 between the two defaults.
        /// </summary>
        [Category("参数信息")]
        [Description("")]
        [DisplayName("物料灰度上限")]
        [Browsable(true)]
        public double threshold1 { get; set; } = 55.0d;

        [Category("参数信息")]
        [Description("")]
        [DisplayName("基材灰度下限")]
        [Browsable(true)]
        public double threshold2 { get; set; } = 80.0d;

        [Category("参数信息")]
        [Description("")]
        [DisplayName("连接值")]
        [Browsable(true)]
        public double closevalue { get; set; } = 3.5d;

        [Category("参数信息")]
        [Description("")]
        [DisplayName("收缩值")]
        [Browsable(true)]
        public double erosionvalue { get; set; } = 13.5d;

        [Category("参数信息")]
        [Description("")]
        [DisplayName("渐变值")]
        [Browsable(true)]
        public double sigam1 { get; set; } = 1.5d;

        [Category("参数信息")]
        [Description("")]
        [DisplayName("Sigma")]
        [Browsable(true)]
        public double sigam { get; set; } = 1.5d;

        /// <summary>
        /// The defaults keep low at 3 below hight at 8; the setters accept any pair, including one
        /// where low exceeds hight.
        /// </summary>
        [Category("参数信息")]
        [Description("")]
        [DisplayName("滞后下限")]
        [Browsable(true)]
        public double low { get; set; } = 3.0d;

        [Category("参数信息")]
        [Description("")]
        [DisplayName("滞后上限")]
        [Browsable(true)]
        public double hight { get; set; } = 8.0d;

        [Category("参数信息")]
        [Description("")]
        [DisplayName("连接最大距离")]
        [Browsable(true)]
        public double maxDisAbs { get; set; } = 20.0d;

        [Category("参数信息")]
        [Description("")]
        [DisplayName("连接横向最大距离")]
        [Browsable(true)]
        public double maxDisRel { get; set; } = 3.0d;

        [Category("参数信息")]
        [Description("")]
        [DisplayName("连接差值")]
        [Browsable(true)]
        public double maxShift { get; set; } = 6.0d;

        [Category("参数信息")]
        [Description("")]
        [DisplayName("连接最大角度")]
        [Browsable(true)]
        public double maxAngle { get; set; } = 0.3d;

        /// <summary>
        /// Defaults to 50; like the other values here it is stored as given, with no range check on
        /// set.
        /// </summary>
        [Category("参数信息")]
        [Description("")]
        [DisplayName("线段最小长度")]
        [Browsable(true)]
        public double minLength { get; set; } = 50.0d;
    }
}
