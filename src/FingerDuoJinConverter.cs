/*
 * Converts FingerDuoJin parameter objects to and from a one-line "label:value" text joined by
 * commas. ConvertTo emits eight values in a fixed order ending with area. ConvertFrom slices the
 * text between each colon and the next comma in that order, ignoring labels, and writes the
 * results onto the object returned by ConverterHelper.CopyOfCurrent for the context. Only these
 * eight properties travel through the text.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// 提供将缺陷参数转换为其他表现类型（如字符串）的功能，以便修改和显示
    /// 该类的目的是使得缺陷参数在属性窗口中（比如DataGridView控件中）可以直接显示有用信息而不是属性互相暴露（复杂类型）
    /// </summary>
    public class FingerDuoJinConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// 判断是否可以转换为目标类型
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            //允许转换为string类型
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// 判断是否可以从某一类型转换而来
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            //允许从string类型转换而来
            if (sourceType == typeof(string)) return true;
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// 将缺陷参数转换为字符串
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Anything other than a FingerDuoJin, or a target other than string, falls through to
            // the base converter.
            if (destinationType == typeof(string) && value is FingerDuoJin)
            {
                FingerDuoJin stdInfo = (FingerDuoJin)value;
                // openvalue is written with the invariant culture so it keeps a dot decimal point;
                // a comma there would be taken as a separator and shift area. A null defectClass
                // is written as nothing and read back as an empty string.
                string rtn = "启用:" + stdInfo.enabled.ToString() + ",检测通道:" + stdInfo.imgchannel.ToString() +
                             ",缺陷类型:" + stdInfo.defectID.ToString() + ",缺陷名称:" + stdInfo.defectClass + ",模板序号:" + stdInfo.modelChannel.ToString() +
                             ",灰度差:" + stdInfo.threfun.ToString() + ",open值:" + stdInfo.openvalue.ToString(CultureInfo.InvariantCulture) + ",面积:" + stdInfo.area.ToString();
                return rtn;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// 将字符串转换为缺陷参数
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                string strValue = (string)value;
                int iColon = strValue.IndexOf(':');
                // Example: "启用:True,检测通道:1" gives a first colon at 2 and a first comma at 7, so
                // enabled is Substring(3, 4), "True".
                int iComma = strValue.IndexOf(",");
                //字符串的格式必须符合允许转换的格式
                if (iColon != -1 && iComma != -1)
                {
                    string enabled = strValue.Substring(iColon + 1, iComma - iColon - 1);

                    // From here on, both searches start one past the previous comma, so value
                    // order is all that links the text to the fields. If a comma is missing before
                    // the last value, IndexOf returns -1, Substring is asked for a negative length
                    // and throws.
                    iColon = strValue.IndexOf(':', iComma + 1);
                    iComma = strValue.IndexOf(',', iComma + 1);
                    string channel = strValue.Substring(iColon + 1, iComma - iColon - 1);

                    iColon = strValue.IndexOf(':', iComma + 1);
                    iComma = strValue.IndexOf(',', iComma + 1);
                    string defectid = strValue.Substring(iColon + 1, iComma - iColon - 1);

                    iColon = strValue.IndexOf(':', iComma + 1);
                    iComma = strValue.IndexOf(',', iComma + 1);
                    string defectClass = strValue.Substring(iColon + 1, iComma - iColon - 1);

                    iColon = strValue.IndexOf(':', iComma + 1);
                    iComma = strValue.IndexOf(',', iComma + 1);
                    string modelChannel = strValue.Substring(iColon + 1, iComma - iColon - 1);

                    iColon = strValue.IndexOf(':', iComma + 1);
                    iComma = strValue.IndexOf(',', iComma + 1);
                    string threfun = strValue.Substring(iColon + 1, iComma - iColon - 1);

                    iColon = strValue.IndexOf(':', iComma + 1);
                    iComma = strValue.IndexOf(',', iComma + 1);
                    string openvalue = strValue.Substring(iColon + 1, iComma - iColon - 1);

                    iColon = strValue.IndexOf(':', iComma + 1);
                    iComma = strValue.IndexOf(',', iComma + 1);
                    // area is the last value; without a trailing comma the end index becomes the
                    // string length, e.g. for "...,面积:50" the slice is "50".
                    if (iComma == -1) iComma = strValue.Length;
                    string area = strValue.Substring(iColon + 1, iComma - iColon - 1);

                    // Exceptions from bool.Parse, int.Parse or double.Parse on malformed values
                    // are not caught and reach the caller.
                    FingerDuoJin info = ConverterHelper.CopyOfCurrent<FingerDuoJin>(context);
                    info.enabled = bool.Parse(enabled);
                    info.imgchannel = int.Parse(channel);
                    info.defectID = int.Parse(defectid);
                    info.defectClass = defectClass;
                    info.modelChannel = int.Parse(modelChannel);
                    info.threfun = int.Parse(threfun);
                    info.openvalue = double.Parse(openvalue, CultureInfo.InvariantCulture);
                    info.area = int.Parse(area);

                    return info;
                }
            }
            // Strings lacking a colon or a comma, and non-string inputs, are handed to the base
            // converter.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
