/*
 * Returns a new T; when the context's property currently holds a T, every public read-write
 * property is copied from it, otherwise (null context or other value) defaults stay.
 */
using System.ComponentModel;
using System.Linq;

namespace Sense.Algorithm.Chip
{
    //参数块转换器的帮助类
    public static class ConverterHelper
    {
        //属性表中编辑摘要文本时，以当前值的副本为底：摘要里没有的参数保持原值，不被重置为默认值
        public static T CopyOfCurrent<T>(ITypeDescriptorContext context) where T : new()
        {
            T obj = new T();
            if (context?.PropertyDescriptor?.GetValue(context.Instance) is T current)
            {
                foreach (var p in typeof(T).GetProperties().Where(p => p.CanRead && p.CanWrite))
                    p.SetValue(obj, p.GetValue(current));
            }
            return obj;
        }
    }
}
