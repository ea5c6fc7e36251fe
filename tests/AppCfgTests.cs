/*
 * Drives AppCfg through the platform data that TestPlatform writes under platform/. The tests
 * cover reading general params and materials, offline loading from numbered folders, local saving
 * versus committing, timeouts, NG template merging, parameter fallback and product-ID fallback.
 * Each test builds platform.xml and blobs with the fluent builder and calls Save. It then runs
 * ReadCfg, SaveCfg or LoadData on the single AppCfg instance and checks AppCfg.Cfg and the files
 * left behind.
 */
using Sense.Algorithm.Chip;
using Sense.Socket.AOIClient;

namespace Sense.Algorithm.Chip.Tests;

//AppCfg 每个进程一个实例：本程序集的测试逐个运行(见 BrowsableTests 的 CollectionBehavior)
public class AppCfgTests
{
    /// <summary>
    /// Runs before every test, since xUnit builds a new class instance per test, so no numbered
    /// folder, platform data or appconfig.xml from an earlier test leaks in.
    /// </summary>
    public AppCfgTests() => TestPlatform.Reset();

    /// <summary>
    /// Starts a builder whose first entry is led_type; the tests expect it to become
    /// currrentProductID when a material has that AiId.
    /// </summary>
    static TestPlatform General(int ledType) => new TestPlatform().Config("AlgorithmGeneralParam", "", "led_type", ledType.ToString());

    /// <summary>
    /// Reads back only the name of a serialized ProductInfo, so assertions can tell the local copy
    /// from the uploaded blob.
    /// </summary>
    static string NameOf(string path) => APSerializer.XmlDeserialize<ProductInfo>(path).name;

    [Fact]
    public void ReadCfgLoadsGeneralParamsAndEveryMaterialFromPlatform()
    {
        // All values are strings on the platform; below, save_disk "Data" is expected to surface
        // as "D" and ok_save_count as the int 5.
        General(2).Config("AlgorithmGeneralParam", "", "save_no_chip", "true").Config("AlgorithmGeneralParam", "", "save_disk", "Data")
            .Config("AlgorithmGeneralParam", "", "save_path", "E:/imgs/").Config("AlgorithmGeneralParam", "", "ng_need_save", "false")
            .Config("AlgorithmGeneralParam", "", "ok_need_save", "true").Config("AlgorithmGeneralParam", "", "ok_save_count", "5")
            .Material("M1", 1, TestPlatform.Product())
            .Material("M2", 2, TestPlatform.Product(new DefectClass("黑点|3")), ("IsLightModeEnable2", "false"))
            .Config("M2", "Pos1", "image_channels", "2")
            .Save();

        Assert.True(AppCfg.Instance.ReadCfg(out _));

        AppCfgInfo cfg = AppCfg.Cfg;
        Assert.Equal((2, true, "D", "E:/imgs/", false, true, 5), (cfg.currrentProductID, cfg.SaveNoChip, cfg.SaveDisk, cfg.save_path, cfg.save_ng, cfg.save_ok, cfg.save_ok_count));
        Assert.Equal(new[] { 1, 2 }, cfg.products.Select(p => p.id));
        // Local product folders are named by AiId (1 and 2), not by material ID.
        Assert.True(File.Exists("1/product.xml") && File.Exists("2/product.xml"));
        PositionInfo pos = cfg.CurrProduct.Positions[0];
        // M2 is current because led_type 2 matches its AiId; model is the material name, and
        // channel count and region group count both follow Pos1's image_channels of 2.
        Assert.Equal(("M2", "料号M2", 2, 2), (cfg.CurrProduct.materialID, cfg.CurrProduct.model, pos.ChannelCount, pos.MulRegions.Count));
        // Two channels give two light-mode flags; the second is false from M2's IsLightModeEnable2
        // param.
        Assert.Equal(new[] { true, false }, pos.LightModelEnables);
        // The region refers to defect 3, so it takes the name of NG class 3 from the product.
        Assert.Equal("黑点", pos.MulRegions[0][0].HeiDianDefect.defectClass);
    }

    [Fact]
    public void OfflineReadCfgLoadsNumberedFoldersAndGivesPositionlessProductPositionOne()
    {
        // No platform.xml is written: offline reading needs only appconfig.xml and numbered
        // folders.
        APSerializer.XmlSerialize(new AppCfgInfo(), "appconfig.xml");
        Directory.CreateDirectory("4");
        // A product with no positions; ReadCfg is expected to add position 1, which takes
        // DistanceX 7 from the product.
        APSerializer.XmlSerialize(new ProductInfo { DistanceX = 7 }, "4/product.xml");

        Assert.True(AppCfg.Instance.ReadCfg(out _, offline: true));

        ProductInfo product = Assert.Single(AppCfg.Cfg.products);
        Assert.Equal((4, 1, 7), (product.id, product.Positions.Single().id, product.Positions[0].DistanceX));
        Assert.Single(APSerializer.XmlDeserialize<ProductInfo>("4/product.xml").Positions);
    }

    [Fact]
    public void SaveCfgWritesLocallyAndUploadsOnlyOnCommit()
    {
        General(1).Material("M1", 1, TestPlatform.Product(new DefectClass("黑点|3"))).Config("M1", "Pos1", "image_channels", "3").Save();
        AppCfg.Instance.ReadCfg(out _);
        // Taken before a.shm exists; a.shm is written afterwards and is expected to reach the
        // platform on commit.
        AppCfg.Instance.InitFileTime();
        ProductInfo product = AppCfg.Cfg.products[0];
        product.name = "改名";
        // Renaming NG class 3 is expected to rename the region's HeiDianDefect class on save,
        // since it refers to ID 3.
        product.GetDefectByID(3).DefectName = "脏污";
        product.Positions[0].ChannelCount = 4;
        Directory.CreateDirectory("1/Pos1");
        File.WriteAllText("1/Pos1/a.shm", "shm");

        // Plain SaveCfg writes only local files: the platform blob keeps the old name 产品.
        Assert.True(AppCfg.Instance.SaveCfg());
        Assert.True(File.Exists("appconfig.xml"));
        Assert.Equal(("改名", "产品"), (NameOf("1/product.xml"), NameOf(TestPlatform.Blob("M1", "product.xml"))));
        Assert.Equal("脏污", product.Positions[0].MulRegions[0][0].HeiDianDefect.defectClass);

        // Committing uploads the product and the Pos1 model file, and a fresh ReadCfg from the
        // platform sees channel count 4.
        Assert.True(AppCfg.Instance.SaveCfg(true));
        Assert.Equal("改名", NameOf(TestPlatform.Blob("M1", "product.xml")));
        Assert.Equal("shm", File.ReadAllText(TestPlatform.Blob("M1", "Pos1", "a.shm")));
        Assert.True(AppCfg.Instance.ReadCfg(out _));
        Assert.Equal(4, AppCfg.Cfg.products[0].Positions[0].ChannelCount);
    }

    [Fact]
    public void LoadDataUploadsModelFilesOfEveryMaterialFolder()
    {
        General(1).Material("M1", 1, TestPlatform.Product()).Save();
        AppCfg.Instance.ReadCfg(out _);
        // Folder 1 matches M1's AiId; its files are expected under blob folder M1.
        string dir = Path.Combine(@"D:\Project\config", "1");
        Directory.CreateDirectory(dir);
        // Extensions expected to upload; note.txt is written too and must not appear among the
        // blobs.
        string[] uploaded = { "a.hobj", "r.tif", "train.png", "m.shm", "product.xml", "i.bmp", "n.trt", "c.yaml" };
        foreach (string name in uploaded.Append("note.txt")) File.WriteAllText(Path.Combine(dir, name), name);

        AppCfg.LoadData();

        Assert.Equal(uploaded.Order(), Directory.GetFiles(TestPlatform.Blob("M1")).Select(Path.GetFileName).Order());
        // The blob holds the raw file text, not a reserialized product.
        Assert.Equal("product.xml", File.ReadAllText(TestPlatform.Blob("M1", "product.xml")));
    }

    [Fact]
    public void ReadCfgFailsWithTimeoutWhenPlatformUnreachable()
    {
        // Nothing is saved to the platform, so the readiness wait gives up after this shortened
        // limit instead of 15000 ms.
        PlatformSocketHandler.milliseconds = 300;

        Assert.False(AppCfg.Instance.ReadCfg(out string msg));
        Assert.Equal("任务超时", msg);
    }

    [Fact]
    public void ReadCfgSkipsMaterialWithoutProductXml()
    {
        // M2 has material params but no product.xml blob; ReadCfg still succeeds and loads M1
        // alone.
        General(1).Material("M1", 1, TestPlatform.Product()).Material("M2", 2, null).Save();

        Assert.True(AppCfg.Instance.ReadCfg(out _));
        Assert.Equal(new[] { 1 }, AppCfg.Cfg.products.Select(p => p.id));
    }

    [Fact]
    public void OfflineReadCfgFailsWithoutNumberedFolder()
    {
        APSerializer.XmlSerialize(new AppCfgInfo(), "appconfig.xml");

        Assert.False(AppCfg.Instance.ReadCfg(out _, offline: true));
    }

    [Fact]
    public void NgTemplateAddsRenamesAndDropsClasses()
    {
        // Class 1 matches template item 1, class 2 has an old name and colour, 5 is absent from
        // the template and 6 repeats the name OK.
        ProductInfo product = TestPlatform.Product(new DefectClass("OK|1"), new DefectClass("旧名|2|#000000"), new DefectClass("不在模板|5"), new DefectClass("OK|6"));
        General(1).Material("M1", 1, product).Template("M1", (1, "OK", "#00FF00"), (2, "新名", "#FF0000"), (3, "新增", "#0000FF")).Save();

        AppCfg.Instance.ReadCfg(out _);

        // The merged classes equal the template's three items in order: 2 takes the new name and
        // colour, 3 is added, 5 and 6 are dropped.
        Assert.Equal(new[] { "1 OK #00FF00", "2 新名 #FF0000", "3 新增 #0000FF" }, AppCfg.Cfg.products[0].NGClasses.Select(c => $"{c.ID} {c.DefectName} {c.Color}"));
    }

    [Fact]
    public void PositionParamsFallBackToMaterialEntries()
    {
        // Entries with empty ObjValue2 are material-level; Pos1 overrides img_size and alone sets
        // dist_two_leds_w.
        General(1).Material("M1", 1, TestPlatform.Product())
            .Config("M1", "", "image_channels", "4").Config("M1", "", "img_size", "(30,40)")
            .Config("M1", "Pos1", "img_size", "(100,200)").Config("M1", "Pos1", "dist_two_leds_w", "12")
            .Save();

        AppCfg.Instance.ReadCfg(out _);

        PositionInfo pos = AppCfg.Cfg.products[0].Positions[0];
        // Channels 4 come from the material level, img_size (100,200) from Pos1 as width 100 and
        // height 200, dist_two_leds_w 12 as DistanceX.
        Assert.Equal((4, 100, 200, 12), (pos.ChannelCount, pos.WaferWidth, pos.WaferHeight, pos.DistanceX));
        Assert.Equal((4, 4, 4, 80f), (pos.MulRegions.Count, pos.SerchScores.Count, pos.FineMatchs.Count, pos.match_threshold));
    }

    [Fact]
    public void UnknownCurrentAndSetProductFallBack()
    {
        // led_type 9 matches neither AiId 3 nor 5.
        General(9).Material("M1", 3, TestPlatform.Product()).Material("M2", 5, TestPlatform.Product()).Save();
        AppCfg.Instance.ReadCfg(out _);
        AppCfg.Cfg.setProductID = 7;

        AppCfg.Instance.ReadCfg(out _);

        // Both unknown IDs, current 9 and set 7, are expected to fall back to the first product,
        // 3.
        Assert.Equal((3, 3, 3), (AppCfg.Cfg.currrentProductID, AppCfg.Cfg.CurrProduct.id, AppCfg.Cfg.setProductID));
    }

    [Fact]
    public void SecondCommitUploadsOnlyChangedPositionFiles()
    {
        General(1).Material("M1", 1, TestPlatform.Product()).Save();
        AppCfg.Instance.ReadCfg(out _);
        AppCfg.Cfg.setProductID = 1;
        Directory.CreateDirectory("1/Pos1");
        File.WriteAllText("1/Pos1/a.shm", "a");
        File.WriteAllText("1/Pos1/b.bmp", "b");
        AppCfg.Instance.SaveCfg(true);
        // Clears what the first commit uploaded, so only the second commit's uploads remain to be
        // checked.
        Directory.Delete(TestPlatform.Blob("M1", "Pos1"), true);
        // Only a.shm gets a newer write time; unchanged b.bmp is expected not to be uploaded
        // again.
        File.SetLastWriteTime("1/Pos1/a.shm", DateTime.Now.AddMinutes(1));

        AppCfg.Instance.SaveCfg(true);

        Assert.Equal(new[] { "a.shm" }, Directory.GetFiles(TestPlatform.Blob("M1", "Pos1")).Select(Path.GetFileName));
    }
}
