/*
 * Converts a DefectInfo to one line of text and back, so that wherever a TypeConverter is
 * consulted, such as a property grid, the object can be shown and typed as a single string while
 * ExpandableObjectConverter still lets it expand into its members. ConvertTo writes 87 fields as
 * label:value pairs joined by commas in a fixed order. ConvertFrom walks the same string colon by
 * colon and comma by comma, taking the text between each pair as the next value. The two methods
 * share no state and agree only through that field order, so a field added, removed or moved in
 * one must be changed the same way in the other. FingerDuoJin, declared after the converter, is a
 * settings class whose properties carry grid category, description and display-name attributes and
 * which names its own converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// Converter for DefectInfo that adds a string round trip to the expandable behaviour it
    /// inherits. The text format has no version marker and no field names that are read back, so
    /// both directions depend entirely on position: the Nth value written by ConvertTo is the Nth
    /// value read by ConvertFrom.
    /// </summary>
    public class DefectInfoConverter : ExpandableObjectConverter
    {
        // 重写 CanConvertTo 方法，指示是否可以从该类型转换到目标类型。
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // 如果目标类型是string，则返回 true。
            if (destinationType == typeof(string))
                return true;

            // 否则调用基类的方法进行判断。
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Accepting string here lets an edited line of text reach ConvertFrom. Every other source
        /// type is left to the base class to decide.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Any string is accepted here without looking at its contents. A malformed one is only
            // caught when ConvertFrom tries to split it.
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        // 重写 ConvertTo 方法，将该类型的值转换为目标类型的值。
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // 如果目标类型是字符串并且该类型的值非空，则返回该类型的字符串形式。
            if (destinationType == typeof(string) && value is DefectInfo)
            {
                // The is-check above means the cast cannot fail, and a null value never gets here.
                // The labels are display text only and are never compared on the way back; some
                // repeat, such as 宽度 and 灰度下限. Doubles use InvariantCulture so that 1.5 is written
                // as "1.5" and never as "1,5", which would add a comma and shift every later
                // field. Ints, bools and enums use the current culture, which ConvertFrom also
                // uses to parse them. The text starts like "序号:3,启用:True,区域序号:0,..." and the last
                // field has no trailing comma.
                DefectInfo ot = (DefectInfo)value;
                // 可以根据自己需求拼接该类型的字符串形式
                return "序号:" + ot.id.ToString() + ",启用:" + ot.enabled.ToString() + ",区域序号:" + ot.regionid.ToString() + ",缺陷类型:" +
                    ot.defectID.ToString() + ",缺陷名称:" + ot.defectClass + ",模板序号:" + ot.modelChannel.ToString() + ",缺陷对比:" + ot.contrast.ToString() +
                    ",静态阈值:" + ot.threshold.ToString() + ",灰度下限:" +
                    ot.thresholddown.ToString() + ",灰度上限:" + ot.thresholdup.ToString() + ",线性灰度下限启用:" + ot.thredown1enabled.ToString() +
                    ",线性灰度下限:" + ot.thresholddown1.ToString() + ",线性灰度上限启用:" + ot.threup1enabled.ToString() + ",线性灰度上限:" + ot.thresholdup1.ToString() +
                    ",宽度:" + ot.width.ToString(CultureInfo.InvariantCulture) + ",高度:" + ot.height.ToString(CultureInfo.InvariantCulture) + ",面积:" + ot.area.ToString(CultureInfo.InvariantCulture) + ",面积上限:" + ot.areaUp.ToString(CultureInfo.InvariantCulture) +
                    ",比例最小面积:" + ot.areaScalearea.ToString() + ",面积比例:" + ot.areaScale.ToString(CultureInfo.InvariantCulture) + ",比例区域:" +
                    ot.baseRegion.ToString() + ",累加最小面积:" + ot.areaAddarea.ToString() + ",面积累加:" + ot.areaAdd.ToString(CultureInfo.InvariantCulture) +
                    ",数量最小面积:" + ot.num1area.ToString() + ",个数:" + ot.num1.ToString() + ",缩进:" + ot.erovalue1.ToString() + ",通道1逻辑:" + ot.logicType1.ToString() + ",通道1差异:" + ot.logicvalue1.ToString() +
                    ",通道2逻辑:" + ot.logicType2.ToString() + ",通道2差异:" + ot.logicvalue2.ToString() + ",通道3逻辑:" +
                    ot.logicType3.ToString() + ",通道3差异:" + ot.logicvalue3.ToString() + ",通道4逻辑:" + ot.logicType4.ToString() + ",通道4差异:" + ot.logicvalue4.ToString() +
                    ",开启动态:" + ot.funenable.ToString() +
                    ",方法类型:" + ot.funtype.ToString() + ",矩阵宽度:" +
                    ot.matrixwidth.ToString() + ",矩阵高度:" + ot.matrixheight.ToString() + ",动态阈值:" + ot.threfun.ToString() +
                    ",宽度:" + ot.widthfun.ToString(CultureInfo.InvariantCulture) + ",高度:" + ot.heightfun.ToString(CultureInfo.InvariantCulture) + ",面积:" + ot.areafun.ToString(CultureInfo.InvariantCulture) +
                    ",比例最小面积:" + ot.areafunScalearea.ToString() + ",面积比例:" + ot.areafunScale.ToString(CultureInfo.InvariantCulture) +
                    ",累加最小面积:" + ot.areafunAddarea.ToString() + ",面积累加:" + ot.areafunAdd.ToString(CultureInfo.InvariantCulture) + ",个数最小面积:" +
                    ot.num2area.ToString() + ",个数:" + ot.num2.ToString() + ",缩进:" + ot.erovalue2.ToString() + ",连接:" +
                    ot.closevalue.ToString(CultureInfo.InvariantCulture) + ",断开:" + ot.openvalue.ToString(CultureInfo.InvariantCulture) + ",判断条件:" + ot.Condition.ToString() +
                    ",圆满度启用:" + ot.RoundnessEnable.ToString() + ",圆满度下限:" + ot.RoundnessDown.ToString(CultureInfo.InvariantCulture) + ",圆满度上限:" + ot.RoundnessUp.ToString(CultureInfo.InvariantCulture) +
                    ",紧密度启用:" + ot.CompactnessEnable.ToString() + ",紧密度下限:" + ot.CompactnessDown.ToString(CultureInfo.InvariantCulture) + ",紧密度上限:" + ot.CompactnessUp.ToString(CultureInfo.InvariantCulture) +
                    ",空洞数启用:" + ot.HolenumEnable.ToString() + ",空洞数下限:" + ot.HolenumDown.ToString(CultureInfo.InvariantCulture) + ",空洞数上限:" + ot.HolenumUp.ToString(CultureInfo.InvariantCulture) +
                    ",空洞面积启用:" + ot.HoleAreaEnable.ToString() + ",空洞面积下限:" + ot.HoleAreaDown.ToString(CultureInfo.InvariantCulture) + ",空洞面积上限:" + ot.HoleAreaUp.ToString(CultureInfo.InvariantCulture) +
                    ",圆度启用:" + ot.CircularityEnable.ToString() + ",圆度下限:" + ot.CircularityDown.ToString(CultureInfo.InvariantCulture) + ",圆度上限:" + ot.CircularityUp.ToString(CultureInfo.InvariantCulture) +
                    ",凸度启用:" + ot.ConvextyEnable.ToString() + ",凸度下限:" + ot.ConvextyDown.ToString(CultureInfo.InvariantCulture) + ",凸度上限:" + ot.ConvextyUp.ToString(CultureInfo.InvariantCulture) +
                    ",矩形度启用:" + ot.RectangularityEnable.ToString() + ",矩形度下限:" + ot.RectangularityDown.ToString(CultureInfo.InvariantCulture) + ",矩形度上限:" + ot.RectangularityUp.ToString(CultureInfo.InvariantCulture) +
                    ",矩形长度启用:" + ot.Rect2_len1Enable.ToString() + ",矩形长度下限:" + ot.Rect2_len1Down.ToString(CultureInfo.InvariantCulture) + ",矩形长度上限:" + ot.Rect2_len1Up.ToString(CultureInfo.InvariantCulture) +
                    ",矩形宽度启用:" + ot.Rect2_len2Enable.ToString() + ",矩形宽度下限:" + ot.Rect2_len2Down.ToString(CultureInfo.InvariantCulture) + ",矩形宽度上限:" + ot.Rect2_len2Up.ToString(CultureInfo.InvariantCulture) +
                    ",矩形长宽比启用:" + ot.Rect2_rateEnable.ToString() + ",矩形长宽比下限:" + ot.Rect2_rateDown.ToString(CultureInfo.InvariantCulture) + ",矩形长宽比上限:" + ot.Rect2_rateUp.ToString(CultureInfo.InvariantCulture) +
                    ",邻域启用:" + ot.NeiberEnabled.ToString() + ",偏移距离:" + ot.OffSetValue.ToString(CultureInfo.InvariantCulture) + ",灰度下限:" +
                    ot.NeiberThreDown.ToString() + ",灰度上限:" + ot.NeiberThreUp.ToString() + ",显示邻域:" + ot.ShowNeiber.ToString();
            }
            // Reached when the target is not string, or when the value is not a DefectInfo (null
            // included).
            return base.ConvertTo(context, culture, value, destinationType);
        }

        // 重写 ConvertFrom 方法，将其他类型的值转换为该类型的值。
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // 如果转换前的值为字符串类型，则进行字符串拆分并返回该类型的对象。
            if (value is string)
            {
                // The string has to match the layout ConvertTo writes: 87 values, each after a
                // colon and before the next comma, with the last running to the end of the string.
                // Labels are skipped without being read, so only position decides which field a
                // value fills. A value that itself contains ':' or ',' moves every later value
                // into the wrong field, or makes a Substring length negative.
                string s = (string)value;
                // 首先找到需要拆分的字符位置
                try
                {
                    // For "序号:3,启用:True" the first colon is at 2 and the first comma at 4, so
                    // part1 is Substring(3, 4 - 2 - 1 = 1), which is "3".
                    int index1 = s.IndexOf(':');
                    int index2 = s.IndexOf(',');
                    // If the string has no colon or no comma, it cannot be in the expected layout.
                    // It then goes straight to the base converter without anything being logged.
                    if (index1 != -1 && index2 != -1)
                    {
                        // 拆分第一个数据
                        string part1 = s.Substring(index1 + 1, index2 - index1 - 1);
                        // Each later field searches from one past the previous comma. index1 lands
                        // on the colon after the next label, and index2 on the comma that ends
                        // that value.
                        index1 = s.IndexOf(':', index2 + 1);
                        // If a comma is missing before the last field, IndexOf returns -1 and the
                        // computed length becomes negative. Substring then throws, and the catch
                        // below logs the input.
                        index2 = s.IndexOf(',', index2 + 1);
                        // 继续拆分剩余数据
                        string part2 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part3 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part4 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part5 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part6 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part7 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part8 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part9 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part10 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part11 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part12 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part13 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part14 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part15 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part16 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part17 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part18 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part19 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part20 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part21 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part22 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part23 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part24 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part25 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part26 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        // Parts 27 to 34 alternate between a logic type and a logic value for
                        // channels 1 to 4, in the same interleaved order ConvertTo writes them.
                        string part27 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part28 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part29 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part30 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part31 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part32 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part33 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part34 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        // Part 35 opens the block of dynamic-threshold fields, which runs through
                        // part 49, mirroring the 开启动态 section of ConvertTo.
                        string part35 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part36 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part37 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part38 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part39 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part40 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part41 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part42 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part43 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part44 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part45 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part46 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part47 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part48 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part49 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part50 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part51 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part52 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part53 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part54 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part55 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part56 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        // From part 53 to part 82 the fields come in groups of three (enable flag,
                        // lower bound, upper bound) for ten shape features, in the same sequence
                        // as ConvertTo.
                        string part57 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part58 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part59 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part60 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part61 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part62 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part63 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part64 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part65 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part66 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part67 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part68 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part69 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part70 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part71 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part72 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part73 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part74 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part75 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part76 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part77 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part78 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part79 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part80 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part81 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part82 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part83 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part84 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part85 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        string part86 = s.Substring(index1 + 1, index2 - index1 - 1);
                        index1 = s.IndexOf(':', index2 + 1);
                        index2 = s.IndexOf(',', index2 + 1);
                        // Only the final value has no closing comma, so the search returns -1 and
                        // the end of the string is used instead. In "...,显示邻域:True" with the colon
                        // at L - 5 and length L, the length is L - (L - 5) - 1 = 4, giving "True".
                        if (index2 == -1) index2 = s.Length;
                        string part87 = s.Substring(index1 + 1, index2 - index1 - 1);
                        // 返回该类型的对象
                        DefectInfo info = ConverterHelper.CopyOfCurrent<DefectInfo>(context);
                        // The object to fill comes from ConverterHelper.CopyOfCurrent with the
                        // converter context. Each parsed field overwrites its member, and any
                        // member not assigned below keeps whatever that call returned. If any
                        // Parse throws, this object is dropped and nothing is returned from here.
                        // int.Parse and bool.Parse use the current culture and tolerate
                        // surrounding whitespace. bool.Parse matches "True" and "False" without
                        // regard to case.
                        info.id = int.Parse(part1);
                        info.enabled = bool.Parse(part2);
                        info.regionid = int.Parse(part3);
                        info.defectID = int.Parse(part4);
                        // The name is taken verbatim, with no trimming, so spaces typed around it
                        // are kept.
                        info.defectClass = part5;
                        info.modelChannel = int.Parse(part6);
                        // Enum.Parse accepts the member name that ToString writes, or a number,
                        // and matches names case-sensitively. An unknown name throws and ends the
                        // whole conversion.
                        info.contrast = (DefectContrast)Enum.Parse(typeof(DefectContrast), part7);
                        info.threshold = int.Parse(part8);
                        info.thresholddown = int.Parse(part9);
                        info.thresholdup = int.Parse(part10);
                        info.thredown1enabled = bool.Parse(part11);
                        info.thresholddown1 = int.Parse(part12);
                        info.threup1enabled = bool.Parse(part13);
                        info.thresholdup1 = int.Parse(part14);
                        // Doubles are read with InvariantCulture, matching how ConvertTo writes
                        // them, so a '.' decimal point is expected whatever the current culture
                        // is.
                        info.width = double.Parse(part15, CultureInfo.InvariantCulture);
                        info.height = double.Parse(part16, CultureInfo.InvariantCulture);
                        info.area = double.Parse(part17, CultureInfo.InvariantCulture);
                        info.areaUp = double.Parse(part18, CultureInfo.InvariantCulture);
                        info.areaScalearea = int.Parse(part19);
                        info.areaScale = double.Parse(part20, CultureInfo.InvariantCulture);
                        info.baseRegion = int.Parse(part21);
                        info.areaAddarea = int.Parse(part22);
                        info.areaAdd = double.Parse(part23, CultureInfo.InvariantCulture);
                        info.num1area = int.Parse(part24);
                        info.num1 = int.Parse(part25);
                        info.erovalue1 = int.Parse(part26);
                        // The assignments here go in a different order from the part numbers, but
                        // the mapping still pairs odd parts 27 to 33 with the logic types and even
                        // parts 28 to 34 with the logic values.
                        info.logicType1 = (LogicType)Enum.Parse(typeof(LogicType), part27);
                        info.logicType2 = (LogicType)Enum.Parse(typeof(LogicType), part29);
                        info.logicType3 = (LogicType)Enum.Parse(typeof(LogicType), part31);
                        info.logicType4 = (LogicType)Enum.Parse(typeof(LogicType), part33);
                        info.logicvalue1 = int.Parse(part28);
                        info.logicvalue2 = int.Parse(part30);
                        info.logicvalue3 = int.Parse(part32);
                        info.logicvalue4 = int.Parse(part34);
                        info.funenable = bool.Parse(part35);
                        info.funtype = (FunType)Enum.Parse(typeof(FunType), part36);
                        info.matrixwidth = int.Parse(part37);
                        info.matrixheight = int.Parse(part38);
                        info.threfun = int.Parse(part39);
                        info.widthfun = double.Parse(part40, CultureInfo.InvariantCulture);
                        info.heightfun = double.Parse(part41, CultureInfo.InvariantCulture);
                        info.areafun = double.Parse(part42, CultureInfo.InvariantCulture);
                        info.areafunScalearea = int.Parse(part43);
                        info.areafunScale = double.Parse(part44, CultureInfo.InvariantCulture);
                        info.areafunAddarea = int.Parse(part45);
                        info.areafunAdd = double.Parse(part46, CultureInfo.InvariantCulture);
                        info.num2area = int.Parse(part47);
                        info.num2 = int.Parse(part48);
                        info.erovalue2 = int.Parse(part49);
                        info.closevalue = double.Parse(part50, CultureInfo.InvariantCulture);
                        info.openvalue = double.Parse(part51, CultureInfo.InvariantCulture);
                        // Part 52 must name a ConditionType member exactly as ConvertTo wrote it.
                        info.Condition = (ConditionType)Enum.Parse(typeof(ConditionType), part52);
                        info.RoundnessEnable = bool.Parse(part53);
                        info.RoundnessDown = double.Parse(part54, CultureInfo.InvariantCulture);
                        info.RoundnessUp = double.Parse(part55, CultureInfo.InvariantCulture);
                        info.CompactnessEnable = bool.Parse(part56);
                        info.CompactnessDown = double.Parse(part57, CultureInfo.InvariantCulture);
                        info.CompactnessUp = double.Parse(part58, CultureInfo.InvariantCulture);
                        info.HolenumEnable = bool.Parse(part59);
                        info.HolenumDown = double.Parse(part60, CultureInfo.InvariantCulture);
                        info.HolenumUp = double.Parse(part61, CultureInfo.InvariantCulture);
                        info.HoleAreaEnable = bool.Parse(part62);
                        info.HoleAreaDown = double.Parse(part63, CultureInfo.InvariantCulture);
                        info.HoleAreaUp = double.Parse(part64, CultureInfo.InvariantCulture);
                        info.CircularityEnable = bool.Parse(part65);
                        info.CircularityDown = double.Parse(part66, CultureInfo.InvariantCulture);
                        info.CircularityUp = double.Parse(part67, CultureInfo.InvariantCulture);
                        info.ConvextyEnable = bool.Parse(part68);
                        info.ConvextyDown = double.Parse(part69, CultureInfo.InvariantCulture);
                        info.ConvextyUp = double.Parse(part70, CultureInfo.InvariantCulture);
                        info.RectangularityEnable = bool.Parse(part71);
                        info.RectangularityDown = double.Parse(part72, CultureInfo.InvariantCulture);
                        info.RectangularityUp = double.Parse(part73, CultureInfo.InvariantCulture);
                        info.Rect2_len1Enable = bool.Parse(part74);
                        info.Rect2_len1Down = double.Parse(part75, CultureInfo.InvariantCulture);
                        info.Rect2_len1Up = double.Parse(part76, CultureInfo.InvariantCulture);
                        info.Rect2_len2Enable = bool.Parse(part77);
                        info.Rect2_len2Down = double.Parse(part78, CultureInfo.InvariantCulture);
                        info.Rect2_len2Up = double.Parse(part79, CultureInfo.InvariantCulture);
                        info.Rect2_rateEnable = bool.Parse(part80);
                        info.Rect2_rateDown = double.Parse(part81, CultureInfo.InvariantCulture);
                        info.Rect2_rateUp = double.Parse(part82, CultureInfo.InvariantCulture);
                        // The last five parts fill the neighbourhood settings; part87 is the one
                        // whose end was taken from the string length.
                        info.NeiberEnabled = bool.Parse(part83);
                        info.OffSetValue = double.Parse(part84, CultureInfo.InvariantCulture);
                        info.NeiberThreDown = int.Parse(part85);
                        info.NeiberThreUp = int.Parse(part86);
                        info.ShowNeiber = bool.Parse(part87);
                        // A successful parse returns here and never reaches the base converter.
                        return info;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from splitting or parsing is logged with the full input and
                    // the exception text, and is not rethrown. Control then falls through to
                    // base.ConvertFrom with the same string.
                    AppLog.Error("无法将“" + (string)value + "”转换为DefectInfo类型。" + ex.ToString());
                }
            }
            // Non-string values, strings without a colon or comma, and strings that failed to
            // parse all end up here.
            return base.ConvertFrom(context, culture, value);
        }
    }
    /// <summary>
    /// The converter named here is not defined in this file, so this class's text form is set there
    /// and not by DefectInfoConverter. The attributes on each property only control how a property
    /// grid groups, labels and describes it.
    /// </summary>
    [TypeConverter(typeof(FingerDuoJinConverter))]
    public class FingerDuoJin
    {
        /// <summary>
        /// 启用设置
        /// </summary>
        [Category("参数信息")]
        [Description("是否启用，")]
        [DisplayName("启用")]
        [Browsable(true)]
        public bool enabled { get; set; }

        /// <summary>
        /// Categories whose names start with "1" sort ahead of 参数信息 when a grid orders categories
        /// by name, which keeps the basic fields on top.
        /// </summary>
        [Category("1基本信息")]
        [Description("代表按此算法检出时的缺陷类型")]
        [DisplayName("缺陷类型")]
        [Browsable(true)]
        public int defectID { get; set; }

        /// <summary>
        /// ReadOnly(true) stops the grid from editing this value. Code can still assign it through
        /// the public setter.
        /// </summary>
        [Category("1基本信息")]
        [Description("代表按此算法检出时的缺陷类型")]
        [DisplayName("缺陷名称")]
        [Browsable(true)]
        [ReadOnly(true)]
        public string defectClass { get; set; }

        /// <summary>
        /// Unlike the other grid-visible properties, this one has no initializer, so it starts at 0
        /// until it is set.
        /// </summary>
        [Category("参数信息")]
        [Description("预先挑出灰度差大于此值的黑色部分")]
        [DisplayName("灰度差")]
        [Browsable(true)]
        public int threfun { get; set; }

        /// <summary>
        /// The setter stores any double it is given. The minimum stated in the description is not
        /// applied in this class.
        /// </summary>
        [Category("参数信息")]
        [Description("按此值做开运算opening,最小值2")]
        [DisplayName("open值")]
        [Browsable(true)]
        public double openvalue { get; set; }

        /// <summary>
        /// The area here is an int, whereas the similar field parsed in DefectInfoConverter is a
        /// double. Values are not shared between the two types.
        /// </summary>
        [Category("参数信息")]
        [Description("面积大于此值被挑出")]
        [DisplayName("面积")]
        [Browsable(true)]
        public int area { get; set; }

        /// <summary>
        /// Without Browsable, the grid falls back to its default visibility. The initializer makes
        /// 1 the starting channel, the lowest of the 1~3 range in the description.
        /// </summary>
        [Category("参数信息")]
        [Description("检测通道1~3,指相机第n次拍到的照片")]
        [DisplayName("检测通道")]
        public int imgchannel { get; set; } = 1;

        /// <summary>
        /// Starts as ImageSpace.原始 until another color space is chosen.
        /// </summary>
        [Category("1基本信息")]
        [Description("如果是彩色图片，则区分颜色空间")]
        [DisplayName("图片空间")]
        public ImageSpace imgSpace { get; set; } = ImageSpace.原始;

        /// <summary>
        /// Defaults to 1, the upper end of the 0~1 range stated in the description.
        /// </summary>
        [Category("1基本信息")]
        [Description("区域转换的模板序号0~1")]
        [DisplayName("模板序号")]
        [Browsable(true)]
        public int modelChannel { get; set; } = 1;
    }
}
