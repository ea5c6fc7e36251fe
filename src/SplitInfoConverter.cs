/*
 * Converts SplitInfo to and from a single comma-joined "label:value" line, so a property grid can
 * display and accept it as text in one cell. ConvertTo lists thirteen values in an order that
 * differs from the property declarations. ConvertFrom must read them in exactly that order,
 * because it locates each value only by the colon and comma after the previous comma. Parsing runs
 * inside a try block, so any exception during slicing or parsing is swallowed and the call falls
 * through to the base converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// Inheriting ExpandableObjectConverter lets the grid both show this text summary and expand
    /// the SplitInfo into its own properties.
    /// </summary>
    public class SplitInfoConverter : ExpandableObjectConverter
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
            if (destinationType == typeof(string) && value is SplitInfo)
            {
                SplitInfo stdInfo = (SplitInfo)value;
                // This order is the contract for ConvertFrom: enabled, splitCount, defectID,
                // defectClass, modelChannel, contrast, percent, threshold, area, width, height,
                // dilaWidth, dilaHeight. imgchannel and imgSpace are not written. contrast is
                // written as its enum name, and the doubles use the invariant culture so no
                // decimal comma can break the separators.
                string rtn = "启用:" + stdInfo.enabled.ToString() + 
                             ",断开数:" + stdInfo.splitCount.ToString() + 
                             ",缺陷类型:" + stdInfo.defectID.ToString() + 
                             ",缺陷名称:" + stdInfo.defectClass + 
                             ",模板序号:" + stdInfo.modelChannel.ToString() +
                             ",对比度:" + stdInfo.contrast.ToString() +
                             ",比例:" + stdInfo.percent.ToString(CultureInfo.InvariantCulture) + 
                             ",灰度差:" + stdInfo.threshold.ToString(CultureInfo.InvariantCulture) + 
                             ",面积:" + stdInfo.area.ToString(CultureInfo.InvariantCulture) +  
                             ",宽度:" + stdInfo.width.ToString(CultureInfo.InvariantCulture) +  
                             ",高度:" + stdInfo.height.ToString(CultureInfo.InvariantCulture) + 
                             ",扩展宽度:" + stdInfo.dilaWidth.ToString() + 
                             ",扩展高度:" + stdInfo.dilaHeight.ToString();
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
                // Any exception inside is caught and ignored, so the method falls through to the
                // base converter. This covers a missing comma giving Substring a negative length
                // as well as a failing Parse call.
                try
                {
                    string strValue = (string)value;
                    int iColon = strValue.IndexOf(':');
                    // Example: for "启用:True,断开数:2,..." the first colon is at 2 and the first comma
                    // at 7, so Substring(3, 4) yields "True".
                    int iComma = strValue.IndexOf(',');
                    //字符串的格式必须符合允许转换的格式
                    if (iColon != -1 && iComma != -1)
                    {
                        string enabled = strValue.Substring(iColon + 1, iComma - iColon - 1);

                        // Each later slice starts its colon and comma searches one past the
                        // previous comma. The labels are never compared, and a defectClass
                        // containing a comma or colon moves every following value one place.
                        iColon = strValue.IndexOf(':', iComma + 1);
                        iComma = strValue.IndexOf(',', iComma + 1);
                        string splitCount = strValue.Substring(iColon + 1, iComma - iColon - 1);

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
                        string contrast = strValue.Substring(iColon + 1, iComma - iColon - 1);

                        iColon = strValue.IndexOf(':', iComma + 1);
                        iComma = strValue.IndexOf(',', iComma + 1);
                        string percent = strValue.Substring(iColon + 1, iComma - iColon - 1);

                        iColon = strValue.IndexOf(':', iComma + 1);
                        iComma = strValue.IndexOf(',', iComma + 1);
                        string threshold = strValue.Substring(iColon + 1, iComma - iColon - 1);

                        iColon = strValue.IndexOf(':', iComma + 1);
                        iComma = strValue.IndexOf(',', iComma + 1);
                        string area = strValue.Substring(iColon + 1, iComma - iColon - 1);

                        iColon = strValue.IndexOf(':', iComma + 1);
                        iComma = strValue.IndexOf(',', iComma + 1);
                        string width = strValue.Substring(iColon + 1, iComma - iColon - 1);

                        iColon = strValue.IndexOf(':', iComma + 1);
                        iComma = strValue.IndexOf(',', iComma + 1);
                        string height = strValue.Substring(iColon + 1, iComma - iColon - 1);

                        iColon = strValue.IndexOf(':', iComma + 1);
                        iComma = strValue.IndexOf(',', iComma + 1);
                        string dilaWidth = strValue.Substring(iColon + 1, iComma - iColon - 1);

                        iColon = strValue.IndexOf(':', iComma + 1);
                        iComma = strValue.IndexOf(',', iComma + 1);
                        // dilaHeight ends the text, so with no comma after it the slice runs to
                        // the end of the string; e.g. "...,扩展高度:5" yields "5".
                        if (iComma == -1) iComma = strValue.Length;
                        string dilaHeight = strValue.Substring(iColon + 1, iComma - iColon - 1);

                        // A failure partway through these assignments leaves the earlier fields
                        // set on the object from CopyOfCurrent, which is then not returned.
                        SplitInfo info = ConverterHelper.CopyOfCurrent<SplitInfo>(context);
                        info.enabled = bool.Parse(enabled);
                        info.splitCount = int.Parse(splitCount);
                        info.defectID = int.Parse(defectid);
                        info.defectClass = defectClass;
                        info.modelChannel = int.Parse(modelChannel);
                        // The slice must be a DefectContrast name or number that Enum.Parse
                        // accepts, as ConvertTo's ToString produces; this overload matches names
                        // case-sensitively.
                        info.contrast = (DefectContrast)Enum.Parse(typeof(DefectContrast), contrast);
                        info.percent = double.Parse(percent, CultureInfo.InvariantCulture);
                        info.threshold = double.Parse(threshold, CultureInfo.InvariantCulture);
                        info.area = double.Parse(area, CultureInfo.InvariantCulture);
                        info.width = double.Parse(width, CultureInfo.InvariantCulture);
                        info.height = double.Parse(height, CultureInfo.InvariantCulture);
                        info.dilaWidth = int.Parse(dilaWidth);
                        info.dilaHeight = int.Parse(dilaHeight);

                        return info;
                    }
                }
                catch (Exception)
                {

                }

            }
            // Reached for non-string values, strings without a colon or comma, and every string
            // whose parsing threw above.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
