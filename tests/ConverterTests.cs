/*
 * Round-trips each parameter block through its converter's summary text. Filled gives each simple
 * property a distinct non-default value. A property counts as listed when resetting it alone
 * changes the text, and every listed one must read back equal, even with comma decimals. Further
 * tests pass a grid context so unlisted values come from the current block. They also check that a
 * bare parse leaves unlisted fields at defaults, and that a bad number ends in
 * NotSupportedException.
 */
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using Sense.Algorithm.Chip;

namespace Sense.Algorithm.Chip.Tests;

//属性表：每个参数块的摘要文本能读回自身
public class ConverterTests
{
    public static TheoryData<Type> ParsingBlocks => new()
    {
        typeof(DefectInfo), typeof(FingerDuoJin), typeof(SplitInfo), typeof(CBHuanInfo), typeof(CBZhuTiaoInfo),
        typeof(MesaLostInfo), typeof(AnnualInfo), typeof(BinaryInfo), typeof(PVCanLiuInfo), typeof(StraddleDefectInfo),
        typeof(DoubleDDefectInfo), typeof(DarkSplitInfo), typeof(AverageInfo), typeof(MatchInfo), typeof(SizeInfo),
        typeof(CameraInfo), typeof(LocOffsetInfo), typeof(MeasureInfo), typeof(LanInfo), typeof(RegionInfo), typeof(ScratchesInfo),
    };

    /// <summary>
    /// RegionInfo uses a RegionInfoConverter built directly instead of the one TypeDescriptor
    /// returns.
    /// </summary>
    static TypeConverter ConverterOf(Type t) => t == typeof(RegionInfo) ? new RegionInfoConverter() : TypeDescriptor.GetConverter(t);

    //可在摘要里出现的简单属性(InsType 会改动共享的 Browsable 特性，不在摘要里，跳过)
    static IEnumerable<PropertyInfo> Fields(Type t) => t.GetProperties().Where(p => p.CanRead && p.CanWrite && p.Name != "InsType"
        && (p.PropertyType.IsPrimitive || p.PropertyType.IsEnum || p.PropertyType == typeof(string)));

    //每个属性给一个与默认值不同且互不相同的值；skip 保持默认
    static object Filled(Type t, PropertyInfo skip = null)
    {
        // Starts from the block's own defaults, so flipped bools differ from them and the skipped
        // property keeps its default.
        object block = Activator.CreateInstance(t);
        int i = 0;
        foreach (PropertyInfo p in Fields(t))
        {
            // Counted before the skip check, so the other fields get the same values as in
            // Filled(t) and texts stay comparable.
            i++;
            if (p == skip) continue;
            Type pt = p.PropertyType;
            // For example the third listed property gets "值3" as a string, 103 as an int, 103.5 as
            // a double or float; enums take their last member.
            object v = pt == typeof(bool) ? !(bool)p.GetValue(block)
                : pt == typeof(string) ? "值" + i
                : pt.IsEnum ? Enum.GetValues(pt).Cast<object>().Last()
                : System.Convert.ChangeType(pt == typeof(double) || pt == typeof(float) ? i + 100.5 : i + 100, pt);
            p.SetValue(block, v);
        }
        return block;
    }

    //小数点为逗号的区域设置(如 de-DE)
    static CultureInfo CommaDecimal()
    {
        // Cloning gives a writable culture, since InvariantCulture itself is read-only.
        CultureInfo culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        culture.NumberFormat.NumberDecimalSeparator = ",";
        culture.NumberFormat.NumberGroupSeparator = ".";
        return culture;
    }

    //属性表按当前区域设置转换：小数点为逗号时摘要也能读回
    [Theory]
    [MemberData(nameof(ParsingBlocks))]
    public void SummaryReadsBackEveryListedField(Type t)
    {
        CultureInfo current = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = CommaDecimal();
        try
        {
            TypeConverter conv = ConverterOf(t);
            object block = Filled(t);
            string text = conv.ConvertToString(block);
            object back = conv.ConvertFromString(text);

            //摘要列出的属性：改回默认值时文本会变
            var wrong = Fields(t).Where(p => conv.ConvertToString(Filled(t, p)) != text)
                .Where(p => !Equals(p.GetValue(block), p.GetValue(back)))
                .Select(p => $"{p.Name}: {p.GetValue(block)} -> {p.GetValue(back)}").ToList();
            Assert.Empty(wrong);
            Assert.True(conv.CanConvertFrom(typeof(string)));
            //只转换为摘要文本：不声称能转换为自身类型(ConvertTo 对它会抛异常)
            Assert.False(conv.CanConvertTo(t));
        }
        finally { CultureInfo.CurrentCulture = current; }
    }

    sealed class Holder { public object Block { get; set; } }

    //属性表编辑 Holder.Block 的摘要文本时交给转换器的上下文
    sealed class GridContext(Holder holder) : ITypeDescriptorContext
    {
        /// <summary>
        /// ConverterHelper.CopyOfCurrent fetches the current block with
        /// PropertyDescriptor.GetValue(Instance), which these two members supply.
        /// </summary>
        public object Instance => holder;
        public PropertyDescriptor PropertyDescriptor => TypeDescriptor.GetProperties(holder)["Block"];
        public IContainer Container => null;
        public object GetService(Type serviceType) => null;
        public bool OnComponentChanging() => true;
        public void OnComponentChanged() { }
    }

    [Theory]
    [MemberData(nameof(ParsingBlocks))]
    public void EditedSummaryKeepsWhatTheSummaryDoesNotList(Type t)
    {
        TypeConverter conv = ConverterOf(t);
        Holder holder = new() { Block = Filled(t) };

        // The text comes from the block in the holder, so with the context every property, listed
        // or not, must come back equal.
        object back = conv.ConvertFrom(new GridContext(holder), null, conv.ConvertToString(holder.Block));

        // Compares every writable property, not only the simple ones the other theory checks.
        Assert.Empty(t.GetProperties().Where(p => p.CanWrite && !Equals(p.GetValue(holder.Block), p.GetValue(back))).Select(p => p.Name));
    }

    [Fact]
    public void PartialSummarySetsListedFieldsAndLeavesTheRestAtDefaults()
    {
        LanInfo lan = new LanInfo { ip = "10.1.2.3", port = 9100, cuda = 1, xmlName = "x.xml" };
        TypeConverter conv = TypeDescriptor.GetConverter(lan);

        LanInfo back = (LanInfo)conv.ConvertFromString(conv.ConvertToString(lan));

        Assert.Equal(("10.1.2.3", 9100), (back.ip, back.port));
        // Without a context, cuda and xmlName are expected to be absent from the summary and to
        // take a new LanInfo's defaults.
        Assert.Equal((0, ".../config_socket.xml"), (back.cuda, back.xmlName));
    }

    [Fact]
    public void MistypedSummaryEndsInBaseConverter()
    {
        SplitInfo split = new SplitInfo();
        TypeConverter conv = TypeDescriptor.GetConverter(split);
        // Replaces the number after 断开数 with x; the base TypeConverter then throws
        // NotSupportedException for a string it cannot convert.
        string text = conv.ConvertToString(split).Replace("断开数:" + split.splitCount, "断开数:x");

        Assert.Throws<NotSupportedException>(() => conv.ConvertFromString(text));
    }
}
