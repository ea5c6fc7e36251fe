/*
 * Converts a PVCanLiuInfo to and from the one-line text a property grid shows for it, and keeps
 * the object expandable into sub-properties. ConvertTo joins seventeen "label:value" pairs with
 * commas in a fixed order. ConvertFrom walks the same string slot by slot, parses each value by
 * position, and writes it onto the object ConverterHelper.CopyOfCurrent returns for the context.
 * Members not set here keep that object's values.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Sense.Algorithm.Chip
{
    public class PVCanLiuInfoConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Accepting string as a target lets the collapsed grid row display the ConvertTo text.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
        /// <summary>
        /// Accepting string as a source is what makes the collapsed row editable. The typed text
        /// then goes through ConvertFrom.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            else
                return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Only PVCanLiuInfo values are formatted here. Any other value or target goes to the
            // base converter.
            if (destinationType == typeof(string) && value is PVCanLiuInfo)
            {
                PVCanLiuInfo info = (PVCanLiuInfo)value;
                // The order of these pairs is the contract with ConvertFrom: moving, adding or
                // removing one here needs the same change there. The values later read back with
                // double.Parse are written with InvariantCulture, so no decimal comma appears and
                // splits a value. area and the int thresholds use the default ToString.
                return "启用:" + info.enabled.ToString() + ",检测通道:" + info.imgchannel.ToString() + ",缺陷类型:" + info.defectID.ToString()
                    + ",缺陷名称:" + info.defectClass + ",模板序号:" + info.modelChannel.ToString() + ",缺陷对比:" + info.contrast.ToString() + ",灰度下限:" + info.thresholdDown.ToString() + ",灰度上限:" + info.thresholdUp.ToString()
                    + ",平滑值:" + info.openValue.ToString(CultureInfo.InvariantCulture) + ",针痕下限:" + info.zhenthreDown.ToString() + ",针痕上限:" + info.zhenthreUp.ToString() + ",针扩张:" + info.zhenDila.ToString(CultureInfo.InvariantCulture)
                    + ",面积:" + info.area.ToString() + ",断开:" + info.openValue1.ToString(CultureInfo.InvariantCulture) + ",连接:" + info.closeValue1.ToString(CultureInfo.InvariantCulture)
                    + ",收缩:" + info.eroValue.ToString(CultureInfo.InvariantCulture)+",空洞个数:"+info.holenum.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
        public override object? ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo? culture, object value)
        {

            if (value is string)
            {
                string sstr = (string)value;
                // index marks the colon before a value and comIndex the comma after it, and
                // Substring(index + 1, comIndex - index - 1) takes the text between them. For
                // "启用:False,检测通道:2,..." the first slot has index 2 and comIndex 8, giving "False".
                int index = sstr.IndexOf(':');
                int comIndex = sstr.IndexOf(",");
                // Text lacking a colon or a comma goes to the base converter, which throws
                // NotSupportedException for a string.
                if (index != -1 && comIndex != -1)
                {
                    string enable = sstr.Substring(index + 1, comIndex - index - 1);
                    // Each search restarts one past the last comma, so labels are skipped rather
                    // than checked. A comma inside a value shifts all later slots, and a missing
                    // comma makes Substring throw because its length turns negative.
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string imgchannel = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string defectID = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string defectClass = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string modelChannel = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string contrast = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string thresholdDown = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string thresholdUp = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string openValue = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string zhenthreDown = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string zhenthreUp = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string zhenDila = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string area = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string openValue1 = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string closeValue1 = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    string eroValue = sstr.Substring(index + 1, comIndex - index - 1);
                    index = sstr.IndexOf(':', comIndex + 1);
                    comIndex = sstr.IndexOf(',', comIndex + 1);
                    // holenum is the seventeenth and last slot, so it runs to the end of the
                    // string when no comma follows it.
                    if (comIndex == -1) comIndex = sstr.Length;
                    string holenum = sstr.Substring(index + 1, comIndex - index - 1);
                    // Only the seventeen parsed members are overwritten. A FormatException or
                    // ArgumentException from any Parse below stops the conversion before the
                    // object is returned.
                    PVCanLiuInfo pVCanLiu = ConverterHelper.CopyOfCurrent<PVCanLiuInfo>(context);
                    pVCanLiu.enabled = bool.Parse(enable);
                    pVCanLiu.imgchannel = int.Parse(imgchannel);
                    pVCanLiu.defectID = int.Parse(defectID);
                    pVCanLiu.defectClass = defectClass;
                    pVCanLiu.modelChannel = int.Parse(modelChannel);
                    // The contrast text must be a DefectContrast member name, as written by
                    // ToString; any other name makes Enum.Parse throw.
                    pVCanLiu.contrast = (DefectContrast)Enum.Parse(typeof(DefectContrast), contrast);
                    pVCanLiu.thresholdDown = int.Parse(thresholdDown);
                    pVCanLiu.thresholdUp = int.Parse(thresholdUp);
                    pVCanLiu.openValue = double.Parse(openValue, CultureInfo.InvariantCulture);
                    pVCanLiu.zhenthreDown = int.Parse(zhenthreDown);
                    pVCanLiu.zhenthreUp = int.Parse(zhenthreUp);
                    pVCanLiu.zhenDila = double.Parse(zhenDila, CultureInfo.InvariantCulture);
                    // area is read with int.Parse, so its text must be a whole number. Text such
                    // as "10.5" throws FormatException.
                    pVCanLiu.area = int.Parse(area);
                    pVCanLiu.openValue1 = double.Parse(openValue1, CultureInfo.InvariantCulture);
                    pVCanLiu.closeValue1 = double.Parse(closeValue1, CultureInfo.InvariantCulture);
                    pVCanLiu.eroValue = double.Parse(eroValue, CultureInfo.InvariantCulture);
                    pVCanLiu.holenum = int.Parse(holenum);
                    return pVCanLiu;
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
