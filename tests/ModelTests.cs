/*
 * Exercises ProductInfo and AppCfgInfo lookups, DefectClass text parsing, APSerializer and AppCfg
 * byte round-trips, and DalvarixTypeConfigs change notification. Product extends TestPlatform's
 * one-position fixture with five NG classes that the lookups and round-trips read.
 */
using Google.Protobuf;
using Sense.Algorithm.Chip;

namespace Sense.Algorithm.Chip.Tests;

//料型模型、App配置查找、XML文件
public class ModelTests
{
    static ProductInfo Product()
    {
        // DefectClass text is name|ID with an optional colour; class 7 is built through properties
        // to carry NGLevel 2.
        ProductInfo product = TestPlatform.Product(new DefectClass("OK|1|#00FF00"), new DefectClass("Mark点A|4"), new DefectClass("双胞一|5"),
            new DefectClass("双胞二|6|#FF0000"), new DefectClass { ID = 7, DefectName = "崩晶", NGLevel = 2 });
        // Class 1 also gets level 2, yet GetDefectByLevel(2) is expected to return 7.
        product.NGClasses[0].NGLevel = 2;
        return product;
    }

    [Fact]
    public void ProductLookups()
    {
        ProductInfo product = Product();

        // Unknown ID 99 falls back to the name 其他 and the colour #00CC00.
        Assert.Equal(("双胞二", "其他"), (product.GetNGClassName(6), product.GetNGClassName(99)));
        Assert.Equal(("#FF0000", "#00CC00"), (product.GetNGClassColor(6), product.GetNGClassColor(99)));
        // Expected to find 1, 4 and 6 in this fixture; 5 (双胞一) is not the one ShuangBaoID returns.
        Assert.Equal((1, 4, 6), (product.OKClassID(), product.MarkClassID(), product.ShuangBaoID()));
        Assert.Equal(7, product.GetDefectByLevel(2).ID);
        Assert.Null(product.GetDefectByLevel(3));
        Assert.Equal((5, "Mark点A"), (product.GetDefectByName("双胞一").ID, product.GetDefectByID(4).DefectName));
        Assert.Equal(1, product.GetPos(1).id);
        Assert.Null(product.GetPos(2));
    }

    [Fact]
    public void AppCfgInfoLookups()
    {
        AppCfgInfo cfg = new AppCfgInfo();
        cfg.products.Add(new ProductInfo { id = 2 });
        cfg.AIDefects.Add(new AIDefectClass { ID = 8, Name = "划伤" });
        cfg.allTypeList.Add(new DalvarixType { AiId = 3, DalvarixName = "型号3" });

        cfg.currrentProductID = 2;

        Assert.Equal(2, cfg.CurrProduct.id);
        ProductInfo other = new ProductInfo { id = 5 };
        // A product outside the list is still handed back by CurrProduct as the same instance.
        cfg.CurrProduct = other;
        Assert.Same(other, cfg.CurrProduct);
        // Missing IDs give false or null, not exceptions.
        Assert.Equal((true, false, null), (cfg.ExsitProduct(2), cfg.ExsitProduct(1), cfg.GetProduct(1)));
        Assert.Equal(("划伤", null), (cfg.GetAIDefect(8).Name, cfg.GetAIDefect(9)));
        Assert.Equal("型号3", cfg.GetDalvarixType(3).DalvarixName);
        Assert.Null(cfg.GetDalvarixType(4));
    }

    [Fact]
    public void DefectClassParsesNameIdColorAndReport()
    {
        // Text with five fields; the fourth, 2, is not checked here. A bare name leaves ID 0,
        // colour empty and ReportID "1".
        DefectClass full = new DefectClass("脏污|3|#FF0000|2|R9");
        DefectClass nameOnly = new DefectClass("脏污");

        Assert.Equal(("脏污", 3, "#FF0000", "R9"), (full.DefectName, full.ID, full.Color, full.ReportID));
        Assert.Equal(("脏污", 0, "", "1"), (nameOnly.DefectName, nameOnly.ID, nameOnly.Color, nameOnly.ReportID));
    }

    [Theory]
    [InlineData(null)]
    [InlineData("http://sense/chip")]
    public void ApSerializerRoundTripsProductWithPositionAndRegion(string nameSpace)
    {
        // Unique temp file per run.
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        ProductInfo product = Product();

        if (nameSpace == null) APSerializer.XmlSerialize(product, path); else APSerializer.XmlSerialize(product, path, nameSpace);
        ProductInfo back = nameSpace == null ? APSerializer.XmlDeserialize<ProductInfo>(path) : APSerializer.XmlDeserialize<ProductInfo>(path, nameSpace);

        // Reads the deepest nested value, position to region group to region to defect, to show it
        // survived the XML form.
        Assert.Equal(3, back.GetPos(1).MulRegions[0][0].HeiDianDefect.defectID);
        Assert.Equal(product.NGClasses.Select(c => c.DefectName), back.NGClasses.Select(c => c.DefectName));
        File.Delete(path);
    }

    [Fact]
    public void SerializeDeserializeThroughByteString()
    {
        // Serialize yields bytes, wrapped as a ByteString, the type BlobConfigurationBuf.Content
        // carries.
        ProductInfo back = AppCfg.Deserialize<ProductInfo>(ByteString.CopyFrom(AppCfg.Serialize<ProductInfo>(Product())));

        Assert.Equal(("产品", 3), (back.name, back.Positions[0].MulRegions[0][0].HeiDianDefect.defectID));
    }

    [Fact]
    public void ByteToFileCreatesFolderAndFileToByteReadsItBack()
    {
        // Two folder levels that do not exist yet, so ByteToFile must create them.
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "sub", "a.bin");

        AppCfg.ByteToFile(path, new byte[] { 1, 2, 3 });

        Assert.Equal(new byte[] { 1, 2, 3 }, AppCfg.FileToByte(path));
        // Deletes the GUID folder two levels above the file.
        Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(path)), true);
    }

    [Fact]
    public void DalvarixTypeConfigsNotifiesAndIgnoresChannelsBelowOne()
    {
        DalvarixTypeConfigs type = new DalvarixTypeConfigs();
        List<string> changed = new();
        type.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

        // 3 is stored; 0 and -1 are expected to be ignored, leaving 3 and the default 0, yet all
        // four assignments raise PropertyChanged.
        type.LightChannelBei1 = 3;
        type.LightChannelBei1 = 0;
        type.LightChannelUV5 = -1;
        type.AiId = 2;

        Assert.Equal((3, 0), (type.LightChannelBei1, type.LightChannelUV5));
        Assert.Equal(new[] { "LightChannelBei1", "LightChannelBei1", "LightChannelUV5", "AiId" }, changed);
    }
}
