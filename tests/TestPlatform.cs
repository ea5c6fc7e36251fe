/*
 * Builds platform.xml and blob files in the test output folder for AppCfg to read, and clears what
 * earlier tests left. A test chains Config, Material and Template onto one PlatformData, then
 * calls Save to write platform.xml. Material writes product blobs at once, not at Save. Product
 * gives the one-position, one-region fixture that the other test classes extend.
 */
using Sense.Algorithm.Chip;
using Sense.Client.Proto;

namespace Sense.Algorithm.Chip.Tests;

//在测试输出目录中写替身平台的数据(platform/)和程序的本地文件
sealed class TestPlatform
{
    public static string Base => AppContext.BaseDirectory;
    public static string Dir => Path.Combine(Base, "platform");
    public readonly PlatformData Data = new();

    //程序在自己的目录下运行；清掉上一个测试留下的文件
    public static void Reset()
    {
        // Relative paths such as 1/product.xml and appconfig.xml then resolve inside the output
        // folder.
        Directory.SetCurrentDirectory(Base);
        // Deletes only numerically named folders, the platform folder and the fixed config root
        // that LoadData reads.
        foreach (string dir in Directory.GetDirectories(Base).Where(d => int.TryParse(Path.GetFileName(d), out _)).Append(Dir).Append(@"D:\Project\config"))
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        File.Delete("appconfig.xml");
    }

    public TestPlatform Config(string obj, string obj2, string name, string value)
    {
        // ObjValue2 "" marks a general or material-level entry, "Pos1" a position-level one.
        Data.Configurations.Add(new ConfigurationBuf { ObjValue = obj, ObjValue2 = obj2, ParamName = name, ParamValue = value });
        return this;
    }

    public TestPlatform Material(string id, int aiId, ProductInfo product, params (string name, string value)[] prms)
    {
        Data.Materials.Add(new MaterialBuf { MaterialId = id, MaterialName = "料号" + id });
        // AiId always comes first among the material's params, ahead of any extras.
        foreach (var (name, value) in prms.Prepend(("AiId", aiId.ToString())))
            Data.MaterialParams.Add(new MaterialParamBuf { MaterialId = id, ParamName = name, ParamValue = value });
        // A null product leaves the material without a product.xml blob.
        if (product != null) AppCfg.ByteToFile(Path.Combine(Dir, "blobs", id, "product.xml"), AppCfg.Serialize<ProductInfo>(product));
        return this;
    }

    public TestPlatform Template(string materialId, params (int no, string name, string color)[] items)
    {
        // Template ID is "T" plus the material ID, linking template and items.
        Data.NgTemplates.Add(new NgTemplateBuf { TemplateId = "T" + materialId, MaterialId = materialId });
        foreach (var (no, name, color) in items)
            Data.NgTemplateItems.Add(new NgTemplateItemBuf { TemplateId = "T" + materialId, ItemNo = no, ItemName = name, ItemDisplayColor = color });
        return this;
    }

    public void Save()
    {
        Directory.CreateDirectory(Dir);
        APSerializer.XmlSerialize(Data, Path.Combine(Dir, "platform.xml"));
    }

    /// <summary>
    /// Blob("M1", "Pos1", "a.shm") gives platform/blobs/M1/Pos1/a.shm under the output folder.
    /// </summary>
    public static string Blob(params string[] path) => Path.Combine(new[] { Dir, "blobs" }.Concat(path).ToArray());

    //一个工位、一个区域的料型
    public static ProductInfo Product(params DefectClass[] ngClasses)
    {
        // defectID 3 lets tests see changes to NG class 3 reach the region.
        RegionInfo region = new RegionInfo { id = 1 };
        region.HeiDianDefect.defectID = 3;
        PositionInfo pos = new PositionInfo { id = 1 };
        pos.MulRegions.Add(new List<RegionInfo> { region });
        ProductInfo product = new ProductInfo { name = "产品" };
        product.Positions.Add(pos);
        product.NGClasses.AddRange(ngClasses);
        return product;
    }
}
