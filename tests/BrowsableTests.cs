/*
 * Checks that property-grid visibility of parameter blocks follows RegionInfo.InsType and
 * MeasureInfo.SetAvgShow. Since those toggles alter attribute objects shared by every instance,
 * each test restores them in finally through ResetShown.
 */
using System.ComponentModel;
using System.Reflection;
using Sense.Algorithm.Chip;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sense.Algorithm.Chip.Tests;

//属性表：按检测类型显示/隐藏参数块(特性为同类型所有实例共享)
public class BrowsableTests
{
    /// <summary>
    /// Reads IsBrowsable from the TypeDescriptor property, the view a PropertyGrid uses.
    /// </summary>
    static bool Shown(object o, string name) => TypeDescriptor.GetProperties(o)[name].IsBrowsable;

    //恢复为声明时的 Browsable(true)
    static void ResetShown(object o, params string[] names)
    {
        // BrowsableAttribute's Browsable property is read-only, so its private backing field is
        // written by reflection.
        FieldInfo field = typeof(BrowsableAttribute).GetField("<Browsable>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (string name in names)
            field.SetValue(TypeDescriptor.GetProperties(o)[name].Attributes[typeof(BrowsableAttribute)], true);
    }

    //属性表打开料型、工位时选中序号
    [Fact]
    public void ProductAndPositionDefaultToId()
    {
        Assert.Equal(("id", "id"), (TypeDescriptor.GetDefaultProperty(typeof(ProductInfo))?.Name, TypeDescriptor.GetDefaultProperty(typeof(PositionInfo))?.Name));
    }

    [Fact]
    public void InspectTypeShowsLightDarkOrSpecialBlocks()
    {
        RegionInfo region = new RegionInfo();
        try
        {
            region.InsType = InspectType.普通瑕疵;
            Assert.Equal((true, false), (Shown(region, "HeiDianDefect"), Shown(region, "SplitDefect")));

            region.InsType = InspectType.特殊瑕疵;
            Assert.Equal((false, true), (Shown(region, "HeiDianDefect"), Shown(region, "SplitDefect")));
        }
        finally
        {
            // Resets every class-typed, non-string property, covering all blocks whichever one
            // InsType hid.
            ResetShown(region, typeof(RegionInfo).GetProperties().Where(p => p.PropertyType.IsClass && p.PropertyType != typeof(string)).Select(p => p.Name).ToArray());
        }
    }

    [Fact]
    public void MeasureSetAvgShowFlipsThresholdsAgainstEdgeFields()
    {
        MeasureInfo measure = new MeasureInfo();
        try
        {
            measure.SetAvgShow(true);
            Assert.Equal((true, false), (Shown(measure, "ThreDown"), Shown(measure, "EdgeThre")));

            measure.SetAvgShow(false);
            Assert.Equal((false, true), (Shown(measure, "ThreDown"), Shown(measure, "EdgeThre")));
        }
        finally
        {
            // Lists both groups the toggle flips, thresholds and edge fields, so either ending
            // state is undone.
            ResetShown(measure, "ThreDown", "ThreUp", "EdgeDir", "EdgePola1", "SeleType1", "EdgePola2", "SeleType2", "EdgeThre");
        }
    }
}
