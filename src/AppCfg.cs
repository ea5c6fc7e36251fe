/*
 * Loads, keeps and publishes the inspection configuration for one process through a lazily built
 * singleton. The first ReadCfg call starts the platform socket client on a background thread and
 * loads appconfig.xml. It then rebuilds the product list, either from the platform (material list,
 * product.xml blobs, NG templates, per-position parameters) or from numbered folders under the
 * base directory. SaveCfg writes the settings and every product XML back to disk, and with commit
 * it pushes the set product's parameters and changed files to the platform. The fileLastTime
 * snapshot taken by InitFileTime decides which files count as changed. The static accessors read
 * the instance field directly, so Instance must be touched before any of them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Google.Protobuf;
using System.Threading;
using System.Threading.Tasks;
using Sense.Socket.AOIClient;
using Sense.Client.Proto;
using System.Linq;
using Sense.Client.SDK;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// The constructor is private, so Instance is the only way to create AppCfg. The static
    /// properties expose the fields of that single object.
    /// </summary>
    public class AppCfg
    {
        /// <summary>
        /// The name is relative, so File.Exists resolves it against the process working directory,
        /// not against baseDirectory as the INI files are.
        /// </summary>
        private static string AppConfigFile = "appconfig.xml";
        private static string AppConfigPath = "";
        /// <summary>
        /// Built in the constructor from baseDirectory plus AppINIFile. Because it is static, each
        /// construction replaces it.
        /// </summary>
        private static IniFileHelper IniCfg;
        private static string AppINIFile = "config.ini";
        private static IniFileHelper ClientIniCfg;

        /// <summary>
        /// Gates the one-time startup work in ReadCfg. The catch there sets it back to true, so the
        /// next call repeats the appconfig.xml load. SaveCfg sets it to false when it starts the
        /// client itself.
        /// </summary>
        private static bool isFirst = true;
        /// <summary>
        /// A non-null value means the platform client has been started. Both ReadCfg and SaveCfg
        /// test it before starting one, and nothing sets it back to null, so the client thread is
        /// created at most once per process.
        /// </summary>
        private static Thread clientThread;

        /// <summary>
        /// Creates the instance on first read, without locking. LanPort, ImgWriter, ImgWriters and
        /// Cfg all dereference the static field, so reading them before this getter has run throws
        /// NullReferenceException.
        /// </summary>
        public static AppCfg Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AppCfg();
                }
                return instance;
            }
        }

        private static AppCfg instance;
        /// <summary>
        /// Sets up the in-memory defaults only; no configuration is read until ReadCfg is called.
        /// </summary>
        private AppCfg()
        {
            CfgInfo = new AppCfgInfo();
            // AppDomain.BaseDirectory normally ends with a directory separator. That is why the
            // paths below and elsewhere are built by plain string concatenation, such as
            // baseDirectory + "7/".
            baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            IniCfg = new IniFileHelper(baseDirectory + AppINIFile);
            ClientIniCfg = new IniFileHelper(baseDirectory + "config_client.ini");
            imgWriters = new List<ImgFileWriter>();
            imgWriter = new ImgFileWriter();

            // Forces the next ReadCfg to run its startup block, even when a static value was left
            // false earlier.
            isFirst = true;

            lanPort = new LanInfo();

        }
        /// <summary>
        /// Created once in the constructor and exposed read-only through LanPort.
        /// </summary>
        private LanInfo lanPort;
        public static LanInfo LanPort { get => instance.lanPort; }

        /// <summary>
        /// The application's base folder, captured once. Product folders are resolved under it as
        /// baseDirectory + id + "/", and position folders as baseDirectory + id + "/Pos" +
        /// positionId + "/".
        /// </summary>
        string baseDirectory;

        private ImgFileWriter imgWriter;
        public static ImgFileWriter ImgWriter { get => instance.imgWriter; }
        /// <summary>
        /// Starts empty. The property returns the live list, so callers add and remove writers on
        /// the shared object.
        /// </summary>
        private List<ImgFileWriter> imgWriters;
        public static List<ImgFileWriter> ImgWriters
        {
            get
            {
                return instance.imgWriters;
            }
        }

        /// <summary>
        /// ReadCfg and LoadLocalDatas replace this whole object rather than editing it. A caller
        /// that cached the value of Cfg before a reload keeps the old object and will not see the
        /// reloaded one.
        /// </summary>
        private AppCfgInfo CfgInfo;
        public static AppCfgInfo Cfg
        {
            get
            {
                return instance.CfgInfo;
            }
        }
        /// <summary>
        /// Returns the result of the chosen loader: LoadHostDatas when offline is false,
        /// LoadLocalDatas when it is true. Any exception is logged and yields false. After loading
        /// it makes currrentProductID and setProductID point at products that exist, whenever the
        /// product list is not empty. msg carries the loader's message, which is "任务超时" when the
        /// platform's general parameters cannot be read.
        /// </summary>
        public bool ReadCfg(out string msg, bool update = false, bool offline = false)
        {
            msg = "";
            bool ret = false;
            try
            {
                if (isFirst)
                {
                    //平台客户端只启动一次；读取出错后再读只重新加载本地配置
                    if (clientThread == null)
                    {
                        // The client is initialised and its handler's milliseconds value is set
                        // before the start thread runs. Every later PlatformSocketHandler call in
                        // this class goes through PlatformSocketClient.Instance.
                        PlatformSocketClient.Instance.Init("AOIAlgorithm");
                        PlatformSocketHandler.milliseconds = 15000;
                        // Start runs on a background thread, so ReadCfg carries on with its
                        // requests without waiting for it. A background thread also does not keep
                        // the process alive at exit.
                        clientThread = new(() => PlatformSocketClient.Instance.Start()) { IsBackground = true };
                        clientThread.Start();
                    }
                    // Cleared before the XML load, so an exception in the load reaches the catch,
                    // which sets it back to true. The next call then retries the local
                    // configuration while the client thread is left as it is.
                    isFirst = false;

                    //获取本地配置文件
                    if (File.Exists(AppConfigFile))
                        instance.CfgInfo = APSerializer.XmlDeserialize<AppCfgInfo>(AppConfigFile);
                    else
                        instance.CfgInfo = new AppCfgInfo();
                }

                // Online mode rebuilds products from the platform. Offline mode rebuilds them from
                // the numbered folders on disk and first reloads appconfig.xml again.
                if (!offline)
                {
                    //远程获取数据
                    ret = LoadHostDatas(out msg);
                }
                else
                {
                    //本地获取数据
                    ret = LoadLocalDatas(out msg);
                }

                // Resolved after loading because both loaders replace the product list. Example:
                // products have ids 3 and 5 and currrentProductID is 7, so GetProduct returns null
                // and the block below falls back to id 3.
                instance.CfgInfo.CurrProduct = instance.CfgInfo.GetProduct(instance.CfgInfo.currrentProductID);
                // With an empty product list, CurrProduct stays null and currrentProductID keeps
                // whatever value the loader left.
                if (instance.CfgInfo.CurrProduct == null && instance.CfgInfo.products.Count > 0)
                {
                    AppLog.Error("未能成功获取到当前在检料型：" + instance.CfgInfo.currrentProductID.ToString()
                        + ",将以料型列表内第一个id:" + instance.CfgInfo.products[0].id.ToString() + "作为在检料型");

                    instance.CfgInfo.CurrProduct = instance.CfgInfo.products[0];
                    instance.CfgInfo.currrentProductID = instance.CfgInfo.products[0].id;
                }

                // setProductID is the product that SaveCfg commits and InitFileTime snapshots.
                // When it names no loaded product it is pulled to the current id, which after the
                // fallback above is the first product's id.
                if (instance.CfgInfo.GetProduct(instance.CfgInfo.setProductID) == null)
                {
                    AppLog.Error("当前设置在检料型ID:" + instance.CfgInfo.setProductID.ToString() + "不存在,将设置为currrentProductID:" + instance.CfgInfo.currrentProductID.ToString());
                    instance.CfgInfo.setProductID = instance.CfgInfo.currrentProductID;
                }

                // Reset to false on every read, whatever value the XML or an earlier session held.
                instance.CfgInfo.showMode = false;

                if (isFirst)
                {
                    isFirst = false;
                }
            }
            catch (Exception e)
            {
                // The return value stays false here, because the exception stops ret from being
                // assigned, or it is returned as the loader left it if the exception came later.
                AppLog.Error("ReadCfg Error:" + e.ToString());
                isFirst = true;
            }
            return ret;
        }

        /// <summary>
        /// Rebuilds the product list without the platform. Every subfolder of baseDirectory whose
        /// name parses as an integer is treated as a product id, and that folder's product.xml
        /// becomes the product. Returns false only when no numeric folder exists, and in that case
        /// the products from appconfig.xml are left in place. msg is always empty.
        /// </summary>
        private bool LoadLocalDatas(out string msg)
        {
            msg = "";

            // Reloaded even when ReadCfg has just loaded it, so offline mode always starts from
            // what is on disk.
            instance.CfgInfo = APSerializer.XmlDeserialize<AppCfgInfo>(AppConfigFile);

            // GetDirectories returns full paths, and Path.GetFileName keeps only the last segment.
            // For example, "…\12" gives 12, while "Pos1" or "logs" fail int.TryParse and are
            // ignored.
            string[] strDirectoryNames = Directory.GetDirectories(baseDirectory);
            List<int> modelIds = new();

            foreach (string strDirectoryName in strDirectoryNames)
            {
                string directoryName = Path.GetFileName(strDirectoryName);
                int modelId;
                if (int.TryParse(directoryName, out modelId))
                {
                    modelIds.Add(modelId);
                }
            }

            if (modelIds.Count > 0)
            {
                // The list is cleared only once at least one numeric folder has been found. A
                // folder without product.xml is logged and left out rather than kept from the old
                // list.
                instance.CfgInfo.products.Clear();
                foreach (int modelId in modelIds)
                {
                    string modelPath = baseDirectory + modelId.ToString() + "/";
                    ProductInfo product = null;

                    if (File.Exists(baseDirectory + "/" + modelId.ToString() + "/product.xml"))
                    {
                        product = APSerializer.XmlDeserialize<ProductInfo>(modelId.ToString() + "/product.xml");
                        // The id and the XML path are taken from the folder, overriding whatever
                        // the file itself contains. Folder "12" therefore always yields product id
                        // 12.
                        product.id = modelId;
                        product.xmlName = modelPath + "product.xml";
                    }

                    if (product != null)
                    {
                        // A product saved with no positions gets one position, id 1, filled from
                        // the product-level fields of the same names. As a result, every product
                        // this method adds has at least one entry in Positions.
                        if (product.Positions.Count == 0)
                        {
                            PositionInfo pInfo = new PositionInfo();
                            pInfo.id = 1;

                            pInfo.RectOffRow = product.RectOffRow;
                            pInfo.RectOffCol = product.RectOffCol;
                            pInfo.ImageChannelCount =  product.ImageChannelCount;
                            pInfo.UseAI = product.UseAI;
                            pInfo.ImageType = product.ImageType;
                            pInfo.GrayEnable = product.GrayEnable;
                            pInfo.MergeChannel = product.MergeChannel;
                            pInfo.match_threshold = product.match_threshold;
                            pInfo.angle_min = product.angle_min;
                            pInfo.angle_max = product.angle_max;
                            pInfo.strong_thresh = product.strong_thresh;
                            pInfo.ShmSize = product.ShmSize;
                            pInfo.RegionModelRows = product.RegionModelRows;
                            pInfo.RegionModelCols = product.RegionModelCols;
                            pInfo.RegionModelAngles = product.RegionModelAngles;
                            pInfo.ModelRows = product.ModelRows;
                            pInfo.ModelCols = product.ModelCols;
                            pInfo.ModelAngles = product.ModelAngles;
                            pInfo.SerchScores = product.SerchScores;
                            pInfo.LightModelEnables = product.LightModelEnables;
                            pInfo.ChannelCount = product.ChannelCount;
                            pInfo.ResizeRate = product.ResizeRate;
                            pInfo.model_channel = product.model_channel;
                            pInfo.mul_model_channel = product.mul_model_channel;

                            pInfo.DistanceX = product.DistanceX;
                            pInfo.DistanceY = product.DistanceY;
                            pInfo.WaferWidth = product.WaferWidth;
                            pInfo.WaferHeight = product.WaferHeight;
                            pInfo.WaferSBWidthDown = product.WaferSBWidthDown;
                            pInfo.WaferSBHeightDown = product.WaferSBHeightDown;
                            pInfo.CropHeight = product.CropHeight;
                            pInfo.CropWidth = product.CropWidth;
                            pInfo.ShmWidth = product.ShmWidth;
                            pInfo.ShmHeight = product.ShmHeight;
                            pInfo.OverlapWidth = product.OverlapWidth;
                            pInfo.OverlapHeight = product.OverlapHeight;
                            pInfo.ScanRows = product.ScanRows;
                            pInfo.ScanCols = product.ScanCols;
                            pInfo.ScanCount = product.ScanCount;

                            pInfo.SBDisJudge = product.SBDisJudge;
                            pInfo.PreThre1 = product.PreThre1;
                            pInfo.PreThre2 = product.PreThre2;
                            pInfo.SBEnabled = product.SBEnabled;
                            pInfo.SBDisX = product.SBDisX;
                            pInfo.SBDisY = product.SBDisY;
                            pInfo.DisRate = product.DisRate;

                            pInfo.ModelZoomSize = product.ModelZoomSize;
                            pInfo.ModelZoomScore = product.ModelZoomScore;
                            pInfo.MatchType = product.MatchType;

                            pInfo.AINGClasses = product.AINGClasses;
                            pInfo.Regions = product.Regions;
                            pInfo.MulRegions = product.MulRegions;

                            pInfo.RotateMatch = product.RotateMatch;
                            pInfo.RoughMatch = product.RoughMatch;
                            pInfo.MarkMatch = product.MarkMatch;
                            pInfo.MarkMatchs = product.MarkMatchs;
                            pInfo.FineMatchs = product.FineMatchs;

                            pInfo.IsReduceSave = product.IsReduceSave;

                            product.Positions.Add(pInfo);
                        }
                        // The product is written back on every load, not only when a position was
                        // added. This makes the seeded position part of product.xml from now on.
                        APSerializer.XmlSerialize<ProductInfo>(product, product.xmlName);
                        instance.CfgInfo.products.Add(product);
                    }
                    else
                    {
                        // Logged and skipped; the product does not appear in the list, and true is
                        // still returned at the end.
                        AppLog.Error("本地和远程数据都无此料型的product.xml文件，请手动配置！id:" + modelId.ToString());
                    }
                }
            }
            else
            {
                Logger.LogError("读取数据库所有料型参数出错：" + modelIds.Count.ToString(), null);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the general settings from the platform's "AlgorithmGeneralParam" configuration,
        /// then rebuilds the product list from the platform's materials. For each material it
        /// downloads product.xml into the local id folder, merges the NG template's defect classes,
        /// and applies per-position parameters with a fallback to the material-level ones. It then
        /// fills defaults and pads the per-channel lists. It returns false only when the general
        /// parameters or the material list cannot be read. Materials whose product.xml blob is
        /// missing or empty are logged and skipped.
        /// </summary>
        private bool LoadHostDatas(out string msg)
        {
            msg = "";

            //初始化在检料号ID
            var audits = PlatformSocketHandler.GetConfigurationByObjValue(PlatformSocketClient.Instance, "AlgorithmGeneralParam");
            // When the platform returns the same ParamName more than once, the first value wins;
            // later ones are ignored.
            Dictionary<string, string> generalParams = new Dictionary<string, string>();
            if (audits.IsSuccess)
            {
                foreach (var audit in audits.Datas)
                {
                    if (!generalParams.ContainsKey(audit.ParamName))
                    {
                        generalParams.Add(audit.ParamName, audit.ParamValue);
                    }
                }
            }
            else
            {
                // Returns before the product list is touched, so the products from the previous
                // load stay in place.
                AppLog.Error("获取远程数据失败：" + audits.ErrorMsg);
                msg = "任务超时";
                return false;
            }

            int ledTypeId = 1;
            // Every general setting below uses the same pattern. The Cfg field changes only when
            // the key exists and its text parses; otherwise an error is logged and the value from
            // appconfig.xml is kept. Example: led_type "12" sets currrentProductID to 12, while
            // "abc" or a missing key leaves it unchanged.
            bool bLed = generalParams.TryGetValue("led_type", out string paramValue) && int.TryParse(paramValue, out ledTypeId);
            if (bLed)
            {
                Cfg.currrentProductID = ledTypeId;
            }
            else
            {
                AppLog.Error("获取远程数据失败：AppCfg.Cfg.currrentProductID,led_type");
            }
            AppLog.Info($"当前在检型号ID,currrentProductID:{Cfg.currrentProductID}");

            bool bSaveNoChip = false;
            bool bs = generalParams.TryGetValue("save_no_chip", out paramValue) && bool.TryParse(paramValue, out bSaveNoChip);
            if (bs)
            {
                Cfg.SaveNoChip = bSaveNoChip;
            }
            else
            {
                AppLog.Error("获取远程数据失败：AppCfg.Cfg.SaveNoChip,save_no_chip");
            }
            AppLog.Info($"保存没有小料原图,SaveNoChip:{Cfg.SaveNoChip}");

            string saveDisk = "F";
            // The "F" initializer does not survive, because TryGetValue always overwrites its out
            // argument. When the key is missing, Cfg.SaveDisk keeps its previous value.
            bool bSaveDisk = generalParams.TryGetValue("save_disk", out saveDisk);
            if (bSaveDisk)
            {
                Cfg.SaveDisk = saveDisk;
            }
            else
            {
                AppLog.Error("获取远程数据失败：AppCfg.Cfg.SaveDisk,save_disk");
            }
            // Only the drive letter is kept. Example: "D:/SoftDatas" becomes "D". Cfg.SaveDisk
            // must be non-null here, coming either from the platform or from appconfig.xml.
            if (Cfg.SaveDisk.Length > 1) Cfg.SaveDisk = Cfg.SaveDisk.Substring(0, 1);
            AppLog.Info($"文件保存路径,SaveDisk:{Cfg.SaveDisk}");

            string savePath = "D:/SoftDatas/SingleImages/";
            bool bSavePath = generalParams.TryGetValue("save_path", out savePath);
            if (bSavePath)
            {
                Cfg.save_path = savePath;
            }
            else
            {
                AppLog.Error("获取远程数据失败：AppCfg.Cfg.save_path,save_path");
            }
            AppLog.Info($"小图保存路径,save_path:{Cfg.save_path}");

            bool NGNeedSave = false;
            bool bNGNeedSave = generalParams.TryGetValue("ng_need_save", out paramValue) && bool.TryParse(paramValue, out NGNeedSave);
            if (bNGNeedSave)
            {
                Cfg.save_ng = NGNeedSave;
            }
            else
            {
                AppLog.Error("获取远程数据失败：AppCfg.Cfg.save_ng,ng_need_save");
            }
            AppLog.Info($"保存NG小图,save_ng:{Cfg.save_ng}");

            bool OKNeedSave = false;
            bool bOKNeedSave = generalParams.TryGetValue("ok_need_save", out paramValue) && bool.TryParse(paramValue, out OKNeedSave);
            if (bOKNeedSave)
            {
                Cfg.save_ok = OKNeedSave;
            }
            else
            {
                AppLog.Error("获取远程数据失败：AppCfg.Cfg.save_ok,ok_need_save");
            }
            AppLog.Info($"保存OK小图,save_ok:{Cfg.save_ok}");

            int OKSaveCountValue = 1;
            bool bOKSaveCount = generalParams.TryGetValue("ok_save_count", out paramValue) && int.TryParse(paramValue, out OKSaveCountValue);
            if (bOKSaveCount)
            {
                Cfg.save_ok_count = OKSaveCountValue;
            }
            else
            {
                AppLog.Error("获取远程数据失败：AppCfg.Cfg.save_ok_count,ok_save_count");
            }
            AppLog.Info($"保存OK小图数量,save_ok_count:{Cfg.save_ok_count}");

            var allMaterials = PlatformSocketHandler.GetAllMaterial(PlatformSocketClient.Instance);
            if (allMaterials.IsSuccess)
            {
                // Cleared only after the material list has been fetched successfully. When that
                // call fails, the previous products remain and false is returned.
                instance.CfgInfo.products.Clear();
                foreach (var material in allMaterials.Datas)
                {
                    string materialName = material.MaterialName;
                    string materialId = material.MaterialId;
                    // When this call fails, the dictionary stays empty. AiId then falls back to 1,
                    // and every light-mode flag below falls back to true.
                    var materialParams = PlatformSocketHandler.GetMaterialParamByMaterialId(PlatformSocketClient.Instance, materialId);
                    Dictionary<string, string> MaterialParamDatas = new Dictionary<string, string>();
                    if (materialParams.IsSuccess)
                    {
                        foreach (var md in materialParams.Datas)
                        {
                            if (!MaterialParamDatas.ContainsKey(md.ParamName))
                            {
                                MaterialParamDatas.Add(md.ParamName, md.ParamValue);
                            }
                        }
                    }
                    // AiId decides the local folder and the product id. Example: "AiId" = "4"
                    // gives folder baseDirectory + "4/", while a missing or non-numeric value
                    // gives 1.
                    int AiId = MaterialParamDatas.TryGetValue("AiId", out string AiIdstr) && int.TryParse(AiIdstr, out int ai) ? ai : 1;
                    // This only logs. The material is still loaded completely, exactly like the
                    // current one.
                    if (AiId != Cfg.currrentProductID)
                        AppLog.Info("循环到不是当前在检料型，继续循环其他料型！id = " + AiId.ToString());

                    bool bRep = false;
                    ResponseData<BlobConfigurationBuf> result = null;
                    string modelPath = baseDirectory + AiId.ToString() + "/";
                    if (!Directory.Exists(modelPath))
                        Directory.CreateDirectory(modelPath);
                    result = PlatformSocketHandler.GetBlobConfigByName(PlatformSocketClient.Instance, materialId, "product.xml");
                    // Only the first returned blob is used. It must exist and have a non-empty
                    // Content before anything is written or parsed.
                    bRep = result.IsSuccess && result.Datas.Count > 0 && result.Datas[0].Content.ToArray().Length != 0;

                    if (bRep)
                    {
                        // The local product.xml is overwritten with the platform copy on every
                        // online load, so local edits that were never committed are replaced.
                        ByteToFile(modelPath + "product.xml", result.Datas[0].Content.ToArray());
                        ProductInfo product = APSerializer.XmlDeserialize<ProductInfo>(modelPath + "product.xml");
                        // Identity fields come from the platform material, not from the XML.
                        // materialID is what SaveCfg later uses to push this product back.
                        product.id = AiId;
                        product.materialID = materialId;
                        product.xmlName = modelPath + "product.xml";
                        product.model = materialName;
                        AppLog.Debug($"id:{product.id},materialID:{product.materialID}");
                        //获取NG模板
                        ResponseData<NgTemplateBuf> result2 = PlatformSocketHandler.GetNgTemplateByMaterialId(PlatformSocketClient.Instance, materialId);
                        if (result2.IsSuccess)
                        {
                            if (result2.Datas.Count() > 0)
                            {
                                string templateId = result2.Datas[0].TemplateId;
                                ResponseData<NgTemplateItemBuf> result3 = PlatformSocketHandler.GetNgTemplateByTemplateId(PlatformSocketClient.Instance, templateId);
                                if (result3.IsSuccess)
                                {
                                    List<NgTemplateItemBuf> TemplateItems = result3.Datas;
                                    //更新缺陷类别
                                    foreach (NgTemplateItemBuf bufItem in TemplateItems)
                                    {
                                        DefectClass defectClass = new DefectClass();
                                        defectClass.Color = bufItem.ItemDisplayColor;
                                        defectClass.DefectName = bufItem.ItemName;
                                        defectClass.ID = bufItem.ItemNo;

                                        // Template items are matched to existing classes by ID. A
                                        // known ID keeps its DefectClass object and has its name
                                        // and colour refreshed; an unknown ID is appended.
                                        DefectClass existClass = product.GetDefectByID(defectClass.ID);
                                        if (existClass == null)
                                        {
                                            product.NGClasses.Add(defectClass);
                                        }
                                        else
                                        {
                                            existClass.DefectName = defectClass.DefectName;
                                            existClass.Color = defectClass.Color;
                                            existClass.ReportID = defectClass.ReportID;
                                        }
                                    }
                                    // Removes classes whose name is absent from the template, or
                                    // that repeat the name of an earlier class, and repeats until
                                    // a pass removes nothing. The repeat is needed because
                                    // RemoveAt shifts the next item into the index just checked.
                                    // Example: names [A, B, A, X] with template {A, B}. Pass one
                                    // removes the second A, and X lands on index 2, past the
                                    // loop's index. Pass two removes X. Pass three finds nothing
                                    // and stops.
                                    while (true)
                                    {
                                        bool bbreak = true;
                                        for (int i = 0; i < product.NGClasses.Count; i++)
                                        {
                                            bool inTemplate = false;
                                            foreach (NgTemplateItemBuf bufItem in TemplateItems)
                                            {
                                                if (bufItem.ItemName == product.NGClasses[i].DefectName)
                                                {
                                                    inTemplate = true;
                                                    break;
                                                }
                                            }
                                            bool duplicate = false;
                                            for (int j = 0; j < i; j++)
                                            {
                                                if (product.NGClasses[i].DefectName == product.NGClasses[j].DefectName)
                                                {
                                                    duplicate = true;
                                                }
                                            }
                                            if (!inTemplate || duplicate)
                                            {
                                                product.NGClasses.RemoveAt(i);
                                                bbreak = false;
                                            }
                                        }
                                        if (bbreak) break;
                                    }
                                }
                            }
                            else
                                AppLog.Error("未成功读到NG模板，缺陷类别无法更新");
                        }
                        // Material-level configuration, with no position suffix. Each per-position
                        // key below falls back to this dictionary when the Pos-specific one is
                        // missing or does not parse. Duplicate names keep the first value.
                        var cfg = PlatformSocketHandler.GetConfigurationByObjValue(PlatformSocketClient.Instance, materialId);
                        Dictionary<string, string> cfgDatas = new Dictionary<string, string>();
                        foreach (var md in cfg.Datas)
                        {
                            if (!cfgDatas.ContainsKey(md.ParamName))
                            {
                                cfgDatas.Add(md.ParamName, md.ParamValue);
                            }
                        }

                        foreach (PositionInfo posInfo in product.Positions)
                        {

                            //获取XML参数配置
                            var result4 = PlatformSocketHandler.GetConfigurationByObjValue(PlatformSocketClient.Instance, materialId, "Pos" + (posInfo.id).ToString());
                            if (result4.IsSuccess)
                            {
                                Dictionary<string, string> PosParamDatas = new Dictionary<string, string>();
                                //将list转化成dictionary
                                foreach (var md in result4.Datas)
                                {
                                    if (!PosParamDatas.ContainsKey(md.ParamName))
                                    {
                                        PosParamDatas.Add(md.ParamName, md.ParamValue);
                                    }
                                }

                                // Lookup order: the Pos value, then the material value, then the
                                // initializer. The initializer survives only if no parse was
                                // attempted, because a failed int.TryParse sets its out value to
                                // 0. Example: Pos has "x" and the material has no key, so
                                // ChannelCount becomes 0. If neither has the key, it becomes 3.
                                int channelCount = 3;
                                bool bChannelCount = PosParamDatas.TryGetValue("image_channels", out string ND_value) && int.TryParse(ND_value, out channelCount);
                                if (!bChannelCount)
                                {
                                    AppLog.Error("无Pos" + posInfo.id.ToString() + "节点！");
                                    bChannelCount = cfgDatas.TryGetValue("image_channels", out ND_value) && int.TryParse(ND_value, out channelCount);
                                }
                                // Assigned even when both lookups failed, so ChannelCount always
                                // ends up as either the parsed value or the fallback described
                                // above.
                                posInfo.ChannelCount = channelCount;
                                AppLog.Debug("Pos" + posInfo.id.ToString() + ",ChannelCount:" + posInfo.ChannelCount.ToString());

                                bool useAI = false;
                                bool bUseAI = PosParamDatas.TryGetValue("use_ai", out ND_value) && bool.TryParse(ND_value, out useAI);
                                if (!bUseAI)
                                {
                                    AppLog.Error("无Pos" + posInfo.id.ToString() + "节点！");
                                    bUseAI = cfgDatas.TryGetValue("use_ai", out ND_value) && bool.TryParse(ND_value, out useAI);
                                }
                                posInfo.UseAI = useAI;
                                AppLog.Debug("Pos" + posInfo.id.ToString() + ",UseAI:" + posInfo.UseAI.ToString());

                                ND_value = "byte";
                                // ImageType takes whatever string the Pos or material dictionary
                                // holds, with no check against a list of formats.
                                bool bCharType = PosParamDatas.TryGetValue("image_format", out ND_value);
                                if (!bCharType)
                                {
                                    AppLog.Error("无Pos" + posInfo.id.ToString() + "节点！");
                                    bCharType = cfgDatas.TryGetValue("image_format", out ND_value);
                                }
                                posInfo.ImageType = ND_value;
                                AppLog.Debug("Pos" + posInfo.id.ToString() + ",ImageType:" + posInfo.ImageType);

                                bool GrayEnable = false;
                                bool bgrayEnable = PosParamDatas.TryGetValue("gray_enable", out ND_value) && bool.TryParse(ND_value, out GrayEnable);
                                if (!bgrayEnable)
                                {
                                    AppLog.Error("无Pos" + posInfo.id.ToString() + "节点！");
                                    bgrayEnable = cfgDatas.TryGetValue("gray_enable", out ND_value) && bool.TryParse(ND_value, out GrayEnable);
                                }
                                posInfo.GrayEnable = GrayEnable;
                                AppLog.Debug("Pos" + posInfo.id.ToString() + ",GrayEnable:" + posInfo.GrayEnable.ToString());

                                int ShmSizeValue = 30000000;
                                bool bShmSize = PosParamDatas.TryGetValue("shm_size", out ND_value) && int.TryParse(ND_value, out ShmSizeValue);
                                if (!bShmSize)
                                {
                                    AppLog.Error("无Pos" + posInfo.id.ToString() + "节点！");
                                    bShmSize = cfgDatas.TryGetValue("shm_size", out ND_value) && int.TryParse(ND_value, out ShmSizeValue);
                                }
                                posInfo.ShmSize = ShmSizeValue;
                                AppLog.Debug("Pos" + posInfo.id.ToString() + ",ShmSize:" + posInfo.ShmSize.ToString());

                                int WaferSBWidthDownValue = 1;
                                bool bWaferSBWidthDown = PosParamDatas.TryGetValue("space_width_threshold_sb_down", out ND_value) && int.TryParse(ND_value, out WaferSBWidthDownValue);
                                if (!bWaferSBWidthDown)
                                {
                                    AppLog.Error("无Pos" + posInfo.id.ToString() + "节点！");
                                    bWaferSBWidthDown = cfgDatas.TryGetValue("space_width_threshold_sb_down", out ND_value) && int.TryParse(ND_value, out WaferSBWidthDownValue);
                                }
                                posInfo.WaferSBWidthDown = WaferSBWidthDownValue;
                                AppLog.Debug("Pos" + posInfo.id.ToString() + ", WaferSBWidthDown:" + posInfo.WaferSBWidthDown.ToString());

                                int WaferSBHeightDownValue = 1;
                                bool bWaferSBHeightDown = PosParamDatas.TryGetValue("space_height_threshold_sb_down", out ND_value) && int.TryParse(ND_value, out WaferSBHeightDownValue);
                                if (!bWaferSBHeightDown)
                                {
                                    AppLog.Error("无Pos" + posInfo.id.ToString() + "节点！");
                                    bWaferSBHeightDown = cfgDatas.TryGetValue("space_height_threshold_sb_down", out ND_value) && int.TryParse(ND_value, out WaferSBHeightDownValue);
                                }
                                posInfo.WaferSBHeightDown = WaferSBHeightDownValue;
                                AppLog.Debug("Pos" + posInfo.id.ToString() + ", WaferSBHeightDown:" + posInfo.WaferSBHeightDown.ToString());

                                int[] img_crop_size = new int[2];
                                // The value is text such as "(512,256)", which GetIntArray turns
                                // into [512, 256]: the first number is the crop width and the
                                // second the crop height. The crop fields are changed only when
                                // parsing succeeds.
                                bool bimg_crop_size = PosParamDatas.TryGetValue("img_crop_size", out ND_value) ? (GetIntArray(ND_value, out img_crop_size)) : false;
                                if (!bimg_crop_size)
                                {
                                    AppLog.Error("无Pos" + posInfo.id.ToString() + "节点！");
                                    bimg_crop_size = cfgDatas.TryGetValue("img_crop_size", out ND_value) ? (GetIntArray(ND_value, out img_crop_size)) : false;
                                }
                                if (bimg_crop_size)
                                {
                                    posInfo.CropWidth = img_crop_size[0];
                                    posInfo.CropHeight = img_crop_size[1];
                                }
                                AppLog.Debug("Pos" + posInfo.id.ToString() + ",CropWidth:" + posInfo.CropWidth.ToString());
                                AppLog.Debug("Pos" + posInfo.id.ToString() + ",CropHeight:" + posInfo.CropHeight.ToString());

                                // The order differs from img_size: the text is (height, width,
                                // channels). Example: "(2048,4096,3)" sets ShmHeight 2048,
                                // ShmWidth 4096 and ImageChannelCount 3.
                                int[] shm_size = new int[3];
                                bool bshm_size = PosParamDatas.TryGetValue("shm_image_size", out ND_value) ? (GetIntArray(ND_value, out shm_size)) : false;
                                if (!bshm_size)
                                {
                                    AppLog.Error("无Pos" + posInfo.id.ToString() + "节点！");
                                    bshm_size = cfgDatas.TryGetValue("shm_image_size", out ND_value) ? (GetIntArray(ND_value, out shm_size)) : false;
                                }
                                if (bshm_size)
                                {
                                    posInfo.ShmWidth = shm_size[1];
                                    posInfo.ShmHeight = shm_size[0];
                                    posInfo.ImageChannelCount = shm_size[2];
                                }
                                AppLog.Debug("Pos" + posInfo.id.ToString() + ",ShmWidth:" + posInfo.ShmWidth.ToString());
                                AppLog.Debug("Pos" + posInfo.id.ToString() + ",ShmHeight:" + posInfo.ShmHeight.ToString());
                                AppLog.Debug("Pos" + posInfo.id.ToString() + ",ImageChannelCount:" + posInfo.ImageChannelCount.ToString());

                                int[] img_size = new int[2];
                                // The text is (width, height). SaveCfg writes the same format
                                // back, for example "(5000,4000)" for WaferWidth 5000 and
                                // WaferHeight 4000.
                                bool bimg_size = PosParamDatas.TryGetValue("img_size", out ND_value) ? (GetIntArray(ND_value, out img_size)) : false;
                                if (!bimg_size)
                                {
                                    AppLog.Error("无Pos" + posInfo.id.ToString() + "节点！");
                                    bimg_size = cfgDatas.TryGetValue("img_size", out ND_value) ? (GetIntArray(ND_value, out img_size)) : false;
                                }
                                if (bimg_size)
                                {
                                    posInfo.WaferWidth = img_size[0];
                                    posInfo.WaferHeight = img_size[1];
                                }
                                AppLog.Debug("Pos" + posInfo.id.ToString() + ",WaferWidth:" + posInfo.WaferWidth.ToString());
                                AppLog.Debug("Pos" + posInfo.id.ToString() + ",WaferHeight:" + posInfo.WaferHeight.ToString());

                                int distanceX = 1;
                                // The distances and overlaps below use the same Pos-then-material
                                // lookup. Each of them is assigned even when neither value parsed.
                                bool bDistanceX = PosParamDatas.TryGetValue("dist_two_leds_w", out ND_value) && int.TryParse(ND_value, out distanceX);
                                if (!bDistanceX)
                                {
                                    AppLog.Error("无Pos" + posInfo.id.ToString() + "节点！");
                                    bDistanceX = cfgDatas.TryGetValue("dist_two_leds_w", out ND_value) && int.TryParse(ND_value, out distanceX);
                                }
                                posInfo.DistanceX = distanceX;

                                int distanceY = 1;
                                bool bDistanceY = PosParamDatas.TryGetValue("dist_two_leds_h", out ND_value) && int.TryParse(ND_value, out distanceY);
                                if (!bDistanceY)
                                {
                                    AppLog.Error("无Pos" + posInfo.id.ToString() + "节点！");
                                    bDistanceY = cfgDatas.TryGetValue("dist_two_leds_h", out ND_value) && int.TryParse(ND_value, out distanceY);
                                }
                                posInfo.DistanceY = distanceY;
                                AppLog.Debug("Pos" + posInfo.id.ToString() + ",DistanceX:" + posInfo.DistanceX.ToString());
                                AppLog.Debug("Pos" + posInfo.id.ToString() + ",DistanceY:" + posInfo.DistanceY.ToString());

                                int OverlapWidthValue = 1;
                                bool bOverlapWidth = PosParamDatas.TryGetValue("overlap_w", out ND_value) && int.TryParse(ND_value, out OverlapWidthValue);
                                if (!bOverlapWidth)
                                {
                                    AppLog.Error("无Pos" + posInfo.id.ToString() + "节点！");
                                    bOverlapWidth = cfgDatas.TryGetValue("overlap_w", out ND_value) && int.TryParse(ND_value, out OverlapWidthValue);
                                }
                                posInfo.OverlapWidth = OverlapWidthValue;

                                int OverlapHeightValue = 1;
                                bool bOverlapHeight = PosParamDatas.TryGetValue("overlap_h", out ND_value) && int.TryParse(ND_value, out OverlapHeightValue);
                                if (!bOverlapHeight)
                                {
                                    AppLog.Error("无Pos" + posInfo.id.ToString() + "节点！");
                                    bOverlapHeight = cfgDatas.TryGetValue("overlap_h", out ND_value) && int.TryParse(ND_value, out OverlapHeightValue);
                                }
                                posInfo.OverlapHeight = OverlapHeightValue;
                                AppLog.Debug("Pos" + posInfo.id.ToString() + ",OverlapWidth:" + posInfo.OverlapWidth.ToString());
                                AppLog.Debug("Pos" + posInfo.id.ToString() + ",OverlapHeight:" + posInfo.OverlapHeight.ToString());
                                
                            }

                            //初始化各项参数
                            if (posInfo.match_threshold == 0)
                            {
                                // Zero counts as "not set" for these four values, so a stored 0 is
                                // replaced on every online load. For example, angle_min 0 becomes
                                // -30, and a range of 0 to 0 becomes -30 to 30.
                                posInfo.match_threshold = 80;
                            }
                            if (posInfo.angle_min == 0)
                            {
                                posInfo.angle_min = -30;
                            }
                            if (posInfo.angle_max == 0)
                            {
                                posInfo.angle_max = 30;
                            }
                            if (posInfo.strong_thresh == 0)
                            {
                                posInfo.strong_thresh = 40;
                            }

                            // The per-channel lists are grown to ChannelCount so that code
                            // indexing them by channel cannot go out of range. Lists that are
                            // already longer are not trimmed.
                            if (posInfo.MulRegions.Count < posInfo.ChannelCount)
                            {
                                for (int i = posInfo.MulRegions.Count; i < posInfo.ChannelCount; i++)
                                {
                                    posInfo.MulRegions.Add(new List<RegionInfo>());
                                }
                            }
                            if (posInfo.LightModelEnables.Count < posInfo.ChannelCount)
                            {
                                for (int i = posInfo.LightModelEnables.Count; i < posInfo.ChannelCount; i++)
                                {
                                    posInfo.LightModelEnables.Add(true);
                                }
                            }

                            // Relies on the padding above, which guarantees an element at every
                            // index below ChannelCount. Channels 0 to 4 read IsLightModeEnable1 to
                            // IsLightModeEnable5 from the material parameters, defaulting to true.
                            // Channels from 5 upward keep their existing value. Example: three
                            // channels with only IsLightModeEnable2 = "false" gives [true, false,
                            // true].
                            for (int i = 0; i < posInfo.ChannelCount; i++)
                            {
                                if (i == 0)
                                {
                                    posInfo.LightModelEnables[i] = MaterialParamDatas.TryGetValue("IsLightModeEnable1", out string IsLightModeEnable1str) && bool.TryParse(IsLightModeEnable1str, out bool IsLightModeEnable1) ? IsLightModeEnable1 : true;
                                }
                                else if (i == 1)
                                {
                                    posInfo.LightModelEnables[i] = MaterialParamDatas.TryGetValue("IsLightModeEnable2", out string IsLightModeEnable1str) && bool.TryParse(IsLightModeEnable1str, out bool IsLightModeEnable1) ? IsLightModeEnable1 : true;
                                }
                                else if (i == 2)
                                {
                                    posInfo.LightModelEnables[i] = MaterialParamDatas.TryGetValue("IsLightModeEnable3", out string IsLightModeEnable1str) && bool.TryParse(IsLightModeEnable1str, out bool IsLightModeEnable1) ? IsLightModeEnable1 : true;
                                }
                                else if (i == 3)
                                {
                                    posInfo.LightModelEnables[i] = MaterialParamDatas.TryGetValue("IsLightModeEnable4", out string IsLightModeEnable1str) && bool.TryParse(IsLightModeEnable1str, out bool IsLightModeEnable1) ? IsLightModeEnable1 : true;
                                }
                                else if (i == 4)
                                {
                                    posInfo.LightModelEnables[i] = MaterialParamDatas.TryGetValue("IsLightModeEnable5", out string IsLightModeEnable1str) && bool.TryParse(IsLightModeEnable1str, out bool IsLightModeEnable1) ? IsLightModeEnable1 : true;
                                }
                            }

                            // Runs after the NG template merge, so every defect's display name is
                            // looked up again by its defectID in the pruned class list. Regions
                            // whose thresholdup1 is 0 copy thresholdup into it.
                            foreach (List<RegionInfo> regList in posInfo.MulRegions)
                            {
                                foreach (RegionInfo regionInfo in regList)
                                {
                                    regionInfo.HeiDianDefect.baseRegion = regionInfo.id;
                                    regionInfo.HeiDianDefect.defectClass = product.GetNGClassName(regionInfo.HeiDianDefect.defectID);
                                    if (regionInfo.HeiDianDefect.thresholdup1 == 0)
                                    {
                                        regionInfo.HeiDianDefect.thresholdup1 = regionInfo.HeiDianDefect.thresholdup;
                                    }
                                    regionInfo.HeiXianDefect.baseRegion = regionInfo.id;
                                    regionInfo.HeiXianDefect.defectClass = product.GetNGClassName(regionInfo.HeiXianDefect.defectID);
                                    if (regionInfo.HeiXianDefect.thresholdup1 == 0)
                                    {
                                        regionInfo.HeiXianDefect.thresholdup1 = regionInfo.HeiXianDefect.thresholdup;
                                    }

                                    regionInfo.FingerDJ.defectClass = product.GetNGClassName(regionInfo.FingerDJ.defectID);
                                    regionInfo.SplitDefect.defectClass = product.GetNGClassName(regionInfo.SplitDefect.defectID);
                                    regionInfo.CBHuanDefect.defectClass = product.GetNGClassName(regionInfo.CBHuanDefect.defectID);
                                    regionInfo.CBZhuTiaoDefect.defectClass = product.GetNGClassName(regionInfo.CBZhuTiaoDefect.defectID);
                                    regionInfo.AnnualDefect.defectClass = product.GetNGClassName(regionInfo.AnnualDefect.defectID);
                                    regionInfo.MesaLostDefect.defectClass = product.GetNGClassName(regionInfo.MesaLostDefect.defectID);
                                    regionInfo.BinaryDefect.defectClass = product.GetNGClassName(regionInfo.BinaryDefect.defectID);
                                    regionInfo.PVCanLiuDefect.defectClass = product.GetNGClassName(regionInfo.PVCanLiuDefect.defectID);
                                    regionInfo.StraddleDefect.defectClass = product.GetNGClassName(regionInfo.StraddleDefect.defectID);
                                    regionInfo.DoubleDDefect.defectClass = product.GetNGClassName(regionInfo.DoubleDDefect.defectID);
                                    regionInfo.DarkSplitDefect.defectClass = product.GetNGClassName(regionInfo.DarkSplitDefect.defectID);
                                    regionInfo.ChipErrorDefect.defectClass = product.GetNGClassName(regionInfo.ChipErrorDefect.defectID);
                                    regionInfo.ChipErrorDefect.defectClass1 = product.GetNGClassName(regionInfo.ChipErrorDefect.defectID1);
                                    regionInfo.ScratchesDefect.defectClass = product.GetNGClassName(regionInfo.ScratchesDefect.defectID);
                                }
                            }

                            // Model positions and angles are padded with 0, and fine-match entries
                            // with new MatchInfo objects. Search scores are padded with 70, so a
                            // product with no scores and three channels gets [70, 70, 70].
                            for (int i = posInfo.RegionModelRows.Count; i < posInfo.ChannelCount; i++)
                            {
                                posInfo.RegionModelRows.Add(0);
                            }
                            for (int i = posInfo.RegionModelCols.Count; i < posInfo.ChannelCount; i++)
                            {
                                posInfo.RegionModelCols.Add(0);
                            }
                            for (int i = posInfo.RegionModelAngles.Count; i < posInfo.ChannelCount; i++)
                            {
                                posInfo.RegionModelAngles.Add(0);
                            }

                            for (int i = posInfo.FineMatchs.Count; i < posInfo.ChannelCount; i++)
                            {
                                posInfo.FineMatchs.Add(new MatchInfo());
                            }
                            for (int i = posInfo.ModelRows.Count; i < posInfo.ChannelCount; i++)
                            {
                                posInfo.ModelRows.Add(0);
                            }
                            for (int i = posInfo.ModelCols.Count; i < posInfo.ChannelCount; i++)
                            {
                                posInfo.ModelCols.Add(0);
                            }
                            for (int i = posInfo.ModelAngles.Count; i < posInfo.ChannelCount; i++)
                            {
                                posInfo.ModelAngles.Add(0);
                            }
                            for (int i = posInfo.SerchScores.Count; i < posInfo.ChannelCount; i++)
                            {
                                posInfo.SerchScores.Add(70);
                            }
                            if (posInfo.SerchScores.Count < posInfo.ChannelCount)
                            {
                                for (int i = posInfo.SerchScores.Count; i < posInfo.ChannelCount; i++)
                                {
                                    posInfo.SerchScores.Add(70);
                                }
                            }
                        }

                        // Only products whose product.xml blob was fetched reach the list. The
                        // per-position parameters are not written back to the local product.xml
                        // here.
                        instance.CfgInfo.products.Add(product);
                        AppLog.Info("成功读取到料型：" + product.id.ToString());
                    }
                    else
                    {
                        AppLog.Error("未能成功读取到料型的product.xml文件,id:" + AiId.ToString() + ",model:" + materialName + ",materialID:" + materialId);
                    }
                }
                // Returned once the material list was read, even when every product was skipped.
                return true;
            }
            else
            {
                Logger.LogError("读取数据库所有料型参数出错：" + allMaterials.ErrorMsg, null);
                return false;
            }
        }

        /// <summary>
        /// Pushes the local files of every loaded product to the platform, keyed by its materialID.
        /// product.xml is sent with an empty prefix; each position folder's files are filtered by
        /// extension and sent with the prefix "Pos" + id. Products whose material has no "AiId"
        /// parameter are skipped. The result is true in every case, because the upload outcomes are
        /// not checked.
        /// </summary>
        private bool UpdateDatas()
        {
            //将本地的所有文件上传至云端
            bool ret = true;

            foreach (ProductInfo product in instance.CfgInfo.products)
            {
                string materialId = product.materialID;
                var materialParams = PlatformSocketHandler.GetMaterialParamByMaterialId(PlatformSocketClient.Instance, materialId).Datas;
                var aiIdParam = materialParams.FirstOrDefault(i => i.ParamName == "AiId");
                if (aiIdParam != null)
                {
                    #region ProductInfo
                    string modelPath = baseDirectory + product.id.ToString() + "/";
                    // A missing product folder skips the whole product, its position folders
                    // included.
                    if (!Directory.Exists(modelPath))
                        continue;
                    var dic = new DirectoryInfo(modelPath);
                    var directs = dic.GetFiles();
                    AppLog.Debug("推送本地文件至远程服务:" + ".product.xml");
                    foreach (FileInfo file in directs.Where(i => i.Name == "product.xml"))
                    {
                        PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, "product.xml", "xml", materialId
                            , "ProductInfo", FileToByte(file.FullName), "");
                    }
                    #endregion
                    foreach (PositionInfo posInfo in product.Positions)
                    {
                        #region positionInfo
                        string file_prefix = "Pos" + posInfo.id.ToString();
                        modelPath = baseDirectory + product.id.ToString() + "/" + file_prefix + "/";
                        // A missing position folder skips only that position; the product's other
                        // positions are still uploaded.
                        if (!Directory.Exists(modelPath))
                            continue;
                        dic = new DirectoryInfo(modelPath);
                        directs = dic.GetFiles();

                        //hobj
                        AppLog.Debug("推送本地文件至远程服务:" + ".hobj");
                        // Each file is stored under its own file name, with the extension as the
                        // file type and a fixed category per extension. Only train.png is matched
                        // by its exact name.
                        foreach (FileInfo file in directs.Where(i => i.Name.EndsWith(".hobj")))
                        {
                            PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, file.Name, "hobj", materialId
                                , "hobj", FileToByte(file.FullName), file_prefix);
                        }

                        //region
                        AppLog.Debug("推送本地文件至远程服务:" + ".tif");
                        foreach (FileInfo file in directs.Where(i => i.Name.EndsWith(".tif")))
                        {
                            PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, file.Name, "tif", materialId
                                , "region", FileToByte(file.FullName), file_prefix);
                        }
                        //train
                        AppLog.Debug("推送本地文件至远程服务:" + ".png");
                        foreach (FileInfo file in directs.Where(i => i.Name == "train.png"))
                        {
                            PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, "train.png", "png", materialId
                                , "train", FileToByte(file.FullName), file_prefix);
                        }

                        //shm
                        AppLog.Debug("推送本地文件至远程服务:" + ".shm");
                        foreach (FileInfo file in directs.Where(i => i.Name.EndsWith(".shm")))
                        {
                            PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, file.Name, "shm", materialId
                                , "shm", FileToByte(file.FullName), file_prefix);
                        }
                        //bmp
                        AppLog.Debug("推送本地文件至远程服务:" + ".bmp");
                        foreach (FileInfo file in directs.Where(i => i.Name.EndsWith(".bmp")))
                        {
                            PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, file.Name, "bmp", materialId
                                , "bmp", FileToByte(file.FullName), file_prefix);
                        }
                        //trt
                        AppLog.Debug("推送本地文件至远程服务:" + ".trt");
                        foreach (FileInfo file in directs.Where(i => i.Name.EndsWith(".trt")))
                        {
                            PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, file.Name, "trt", materialId
                                , "trt", FileToByte(file.FullName), file_prefix);
                        }
                        //yaml
                        AppLog.Debug("推送本地文件至远程服务:" + ".yaml");
                        foreach (FileInfo file in directs.Where(i => i.Name.EndsWith(".yaml")))
                        {
                            PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, file.Name, "yaml", materialId
                                , "yaml", FileToByte(file.FullName), file_prefix);
                        }
                        //dfm
                        AppLog.Debug("推送本地文件至远程服务:" + ".dfm");
                        foreach (FileInfo file in directs.Where(i => i.Name.EndsWith(".dfm")))
                        {
                            PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, file.Name, "dfm", materialId
                                , "dfm", FileToByte(file.FullName), file_prefix);
                        }
                        #endregion
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// 初始化文件修改时间
        /// </summary>
        private static Dictionary<string, DateTime> fileLastTime = new Dictionary<string, DateTime>();
        /// <summary>
        /// Records the last write time of the set product's product.xml and of every file in its
        /// position folders. SaveCfg compares against this snapshot to upload only files that were
        /// written since. setProductID must name a loaded product; otherwise product is null and
        /// reading Positions throws.
        /// </summary>
        public void InitFileTime()
        {
            int modelId = instance.CfgInfo.setProductID;
            // Cleared first so entries from a previously set product do not linger. It also stops
            // Add from throwing on keys that were recorded earlier.
            fileLastTime.Clear();
            ProductInfo product = instance.CfgInfo.GetProduct(modelId);
            string modelPath = baseDirectory + "/" + modelId.ToString() + "/";
            string filePath = modelPath + "product.xml";
            FileInfo file_otherData = new FileInfo(filePath);
            fileLastTime.Add(filePath, file_otherData.LastWriteTime);
            foreach (PositionInfo posInfo in product.Positions)
            {
                string file_prefix = "Pos" + posInfo.id.ToString();
                modelPath = baseDirectory + product.id.ToString() + "/" + file_prefix + "/";
                if (!Directory.Exists(modelPath))
                    continue;
                var dic = new DirectoryInfo(modelPath);
                var directs = dic.GetFiles();
                foreach (var item in directs)
                {
                    // Keys are FileInfo.FullName, the same form SaveCfg uses when it looks a file
                    // up.
                    fileLastTime.Add(item.FullName, item.LastWriteTime);
                }
            }
        }

        /// <summary>
        /// 提交料型配置参数至服务端
        /// </summary>
        public bool SaveCfg(bool commit = false)
        {
            // Writes appconfig.xml and every product's XML file, and refreshes each region's
            // defect names from the product's NG classes. Only with commit true, and only for the
            // product whose id equals setProductID, does it push parameters and files to the
            // platform. An exception stops the remaining products and returns false.
            bool ret = true;
            try
            {
                APSerializer.XmlSerialize<AppCfgInfo>(instance.CfgInfo, AppConfigFile);

                foreach (ProductInfo product in instance.CfgInfo.products)
                {
                    APSerializer.XmlSerialize<ProductInfo>(product, product.xmlName);
                    foreach (PositionInfo posInfo in product.Positions)
                    {
                        foreach (List<RegionInfo> regList in posInfo.MulRegions)
                        {
                            foreach (RegionInfo regionInfo in regList)
                            {
                                regionInfo.HeiDianDefect.baseRegion = regionInfo.id;
                                regionInfo.HeiDianDefect.defectClass = product.GetNGClassName(regionInfo.HeiDianDefect.defectID);
                                if (regionInfo.HeiDianDefect.thresholdup1 == 0)
                                {
                                    regionInfo.HeiDianDefect.thresholdup1 = regionInfo.HeiDianDefect.thresholdup;
                                }
                                regionInfo.HeiXianDefect.baseRegion = regionInfo.id;
                                regionInfo.HeiXianDefect.defectClass = product.GetNGClassName(regionInfo.HeiXianDefect.defectID);
                                if (regionInfo.HeiXianDefect.thresholdup1 == 0)
                                {
                                    regionInfo.HeiXianDefect.thresholdup1 = regionInfo.HeiXianDefect.thresholdup;
                                }

                                regionInfo.FingerDJ.defectClass = product.GetNGClassName(regionInfo.FingerDJ.defectID);
                                regionInfo.SplitDefect.defectClass = product.GetNGClassName(regionInfo.SplitDefect.defectID);
                                regionInfo.CBHuanDefect.defectClass = product.GetNGClassName(regionInfo.CBHuanDefect.defectID);
                                regionInfo.CBZhuTiaoDefect.defectClass = product.GetNGClassName(regionInfo.CBZhuTiaoDefect.defectID);
                                regionInfo.AnnualDefect.defectClass = product.GetNGClassName(regionInfo.AnnualDefect.defectID);
                                regionInfo.MesaLostDefect.defectClass = product.GetNGClassName(regionInfo.MesaLostDefect.defectID);
                                regionInfo.BinaryDefect.defectClass = product.GetNGClassName(regionInfo.BinaryDefect.defectID);
                                regionInfo.PVCanLiuDefect.defectClass = product.GetNGClassName(regionInfo.PVCanLiuDefect.defectID);
                                regionInfo.StraddleDefect.defectClass = product.GetNGClassName(regionInfo.StraddleDefect.defectID);
                                regionInfo.DoubleDDefect.defectClass = product.GetNGClassName(regionInfo.DoubleDDefect.defectID);
                                regionInfo.DarkSplitDefect.defectClass = product.GetNGClassName(regionInfo.DarkSplitDefect.defectID);
                                regionInfo.ChipErrorDefect.defectClass = product.GetNGClassName(regionInfo.ChipErrorDefect.defectID);
                                regionInfo.ChipErrorDefect.defectClass1 = product.GetNGClassName(regionInfo.ChipErrorDefect.defectID1);
                                regionInfo.ScratchesDefect.defectClass = product.GetNGClassName(regionInfo.ScratchesDefect.defectID);
                                regionInfo.MeasureDefect.defectClass = product.GetNGClassName(regionInfo.MeasureDefect.defectID);
                                regionInfo.OffsetDefect.defectClass = product.GetNGClassName(regionInfo.OffsetDefect.defectID);
                                regionInfo.OcrDefect.defectClass = product.GetNGClassName(regionInfo.OcrDefect.defectID);
                            }
                        }
                    }

                    //将本地的所有文件上传至云端,保存才上传到数据库，流程里不实时上传
                    if (product.id == Cfg.setProductID & commit)
                    {
                        string materialId = product.materialID;

                        // Starts the client if ReadCfg never did. Clearing isFirst also means a
                        // later ReadCfg will not load appconfig.xml again or start a second
                        // client.
                        if (clientThread == null)
                        {
                            PlatformSocketClient.Instance.Init("AOIAlgorithm");
                            PlatformSocketHandler.milliseconds = 15000;
                            clientThread = new Thread(() => PlatformSocketClient.Instance.Start()) { IsBackground = true };
                            clientThread.Start();
                            isFirst = false;
                        }
                        foreach (PositionInfo posInfo in product.Positions)
                        {
                            //获取XML参数配置
                            var result1 = PlatformSocketHandler.GetConfigurationByObjValue(PlatformSocketClient.Instance, materialId, "Pos" + (posInfo.id).ToString());
                            // Only parameters the platform already holds for the position are
                            // changed; a missing key is not created. The whole list, changed or
                            // not, is then sent back through UpdateConfigurations.
                            if (result1.IsSuccess && result1.Datas.Count > 0)
                            {
                                var datas = result1.Datas;
                                var md = datas.FirstOrDefault(t => t.ParamName == "image_channels");
                                if (md != null)
                                    md.ParamValue = posInfo.ChannelCount.ToString();

                                md = datas.FirstOrDefault(t => t.ParamName == "img_size");
                                if (md != null)
                                    md.ParamValue = "(" + posInfo.WaferWidth.ToString() + "," + posInfo.WaferHeight.ToString() + ")";


                                md = datas.FirstOrDefault(t => t.ParamName == "dist_two_leds_w");
                                if (md != null)
                                    md.ParamValue = posInfo.DistanceX.ToString();

                                md = datas.FirstOrDefault(t => t.ParamName == "dist_two_leds_h");
                                if (md != null)
                                    md.ParamValue = posInfo.DistanceY.ToString();
                                PlatformSocketHandler.UpdateConfigurations(PlatformSocketClient.Instance, datas);
                            }
                        }

                        var materialParams = PlatformSocketHandler.GetMaterialParamByMaterialId(PlatformSocketClient.Instance, materialId).Datas;

                        var aiIdParam = materialParams.FirstOrDefault(i => i.ParamName == "AiId");
                        if (aiIdParam != null)
                        {
                            #region ProductInfo
                            string modelPath = baseDirectory + product.id.ToString() + "/";
                            // This continue moves on to the next product, so the position uploads
                            // and the InitFileTime refresh are skipped for this one.
                            if (!Directory.Exists(modelPath))
                                continue;
                            var dic = new DirectoryInfo(modelPath);
                            var directs = dic.GetFiles();
                            AppLog.Debug("推送本地文件至远程服务:" + ".product.xml");
                            // product.xml is uploaded on every commit, whatever its timestamp,
                            // because SaveCfg has just rewritten it.
                            foreach (FileInfo file in directs.Where(i => i.Name == "product.xml"))
                            {
                                PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, "product.xml", "xml", materialId
                                    , "ProductInfo", FileToByte(file.FullName), "");
                            }
                            #endregion
                            foreach (PositionInfo posInfo in product.Positions)
                            {
                                #region positionInfo
                                string file_prefix = "Pos" + posInfo.id.ToString();
                                modelPath = baseDirectory + product.id.ToString() + "/" + file_prefix + "/";
                                if (!Directory.Exists(modelPath))
                                    continue;
                                dic = new DirectoryInfo(modelPath);
                                directs = dic.GetFiles();
                                // A position file is uploaded when it was written after its
                                // snapshot time, or when it has no snapshot entry, such as a file
                                // added since InitFileTime. The extension, without its dot, serves
                                // as both file type and category. Example: "mask.hobj" is sent
                                // with type "hobj".
                                foreach (FileInfo file in directs)
                                {
                                    DateTime lastTime = file.LastWriteTime;
                                    if (fileLastTime.TryGetValue(file.FullName, out DateTime lastWriteTime1))
                                    {
                                        // Requires a strictly later write time; a file with the
                                        // same timestamp as the snapshot is left alone.
                                        if ((lastTime - lastWriteTime1).TotalMilliseconds > 0)
                                        {
                                            //上传文件
                                            string ext = Path.GetExtension(file.Name).TrimStart('.');
                                            PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, file.Name, ext, materialId
                                               , ext, FileToByte(file.FullName), file_prefix);
                                            AppLog.Debug("上传文件:" + file.Name);
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        //上传文件
                                        string ext = Path.GetExtension(file.Name).TrimStart('.');
                                        PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, file.Name, ext, materialId
                                           , ext, FileToByte(file.FullName), file_prefix);
                                        AppLog.Debug("上传文件:" + file.Name);
                                    }
                                }

                                #endregion
                            }

                            // Takes a new snapshot after the uploads, so the next commit sends
                            // only files written after this one.
                            InitFileTime();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ret = false;
                AppLog.Error("SaveCfg Error:" + e.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Uploads files from a fixed configuration folder to the platform. For each material with
        /// an "AiId" parameter, it sends the files in the subfolder named by that value, all with
        /// an empty prefix. It does not start the platform client, so ReadCfg or SaveCfg must have
        /// started it first.
        /// </summary>
        public static void LoadData()
        {
            string modelPath = @"D:\Project\config";
            //获取所有型号
            var materials = PlatformSocketHandler.GetAllMaterial(PlatformSocketClient.Instance).Datas;
            foreach (var material in materials)
            {
                string materialID = material.MaterialId;
                var materialParams = PlatformSocketHandler.GetMaterialParamByMaterialId(PlatformSocketClient.Instance, materialID).Datas;
                var aiIdParam = materialParams.FirstOrDefault(i => i.ParamName == "AiId");
                if (aiIdParam != null)
                {
                    // The AiId parameter text is used as the folder name. For example, "7"
                    // resolves to the subfolder "7", and a material without that folder is
                    // skipped.
                    string AIPath = Path.Combine(modelPath, aiIdParam.ParamValue);
                    if (!Directory.Exists(AIPath))
                        continue;
                    var dic = new DirectoryInfo(AIPath);
                    var directs = dic.GetFiles();

                    //hobj
                    Parallel.ForEach(directs.Where(i => i.Name.EndsWith(".hobj")).AsParallel(), file =>
                        PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, file.Name, "hobj", materialID
                        , "hobj", FileToByte(file.FullName), ""));

                    //region
                    Parallel.ForEach(directs.Where(i => i.Name.EndsWith(".tif")).AsParallel(), file =>
                        PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, file.Name, "tif", materialID
                        , "region", FileToByte(file.FullName), ""));
                    //train
                    Parallel.ForEach(directs.Where(i => i.Name.EndsWith("train.png")).AsParallel(), file =>
                        PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, "train.png", "png", materialID
                        , "train", FileToByte(file.FullName), ""));

                    //shm
                    Parallel.ForEach(directs.Where(i => i.Name.EndsWith(".shm")).AsParallel(), file =>
                        PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, file.Name, "shm", materialID
                        , "shm", FileToByte(file.FullName), ""));

                    //product
                    Parallel.ForEach(directs.Where(i => i.Name.EndsWith("product.xml")).AsParallel(), file =>
                        PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, "product.xml", "xml", materialID
                        , "ProductInfo", FileToByte(file.FullName), ""));

                    //bmp
                    Parallel.ForEach(directs.Where(i => i.Name.EndsWith(".bmp")).AsParallel(), file =>
                        PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, file.Name, "bmp", materialID
                        , "bmp", FileToByte(file.FullName), ""));

                    //trt
                    foreach (FileInfo file in directs.Where(i => i.Name.EndsWith(".trt")))
                    {
                        PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, file.Name, "trt", materialID
                            , "trt", FileToByte(file.FullName), "");
                    }
                    //yaml
                    foreach (FileInfo file in directs.Where(i => i.Name.EndsWith(".yaml")))
                    {
                        PlatformSocketHandler.AddOrUpdateBlobConfig(PlatformSocketClient.Instance, file.Name, "yaml", materialID
                            , "yaml", FileToByte(file.FullName), "");
                    }
                }
            }
        }

        /// <summary>
        /// 获取所有型号
        /// </summary>
        private void GetAllTypeList()
        {
            // Replaces allTypeList with what GetAllDalvarix reads from the LEDTYPES folder; files
            // that fail to parse are simply missing from it.
            instance.CfgInfo.allTypeList = GetAllDalvarix();
        }

        /// <summary>
        /// Scans allTypeList and returns true at the first entry whose AiId equals aiID. An empty
        /// list gives false.
        /// </summary>
        private bool ExsitLed(int aiID)
        {
            bool rst = false;
            foreach (DalvarixType dalvarixType in instance.CfgInfo.allTypeList)
            {
                if (dalvarixType.AiId == aiID)
                {
                    rst = true;
                    break;
                }
            }
            return rst;
        }

        /// <summary>
        /// Reads every non-template XML file in the relative "Configurations/LEDTYPES" folder into
        /// DalvarixTypeConfigs objects, recording each file's path. The try encloses the whole
        /// loop, so the first file that fails ends the scan. The types collected before it are
        /// still returned, along with a logged error.
        /// </summary>
        private List<DalvarixTypeConfigs> GetAllTypes()
        {
            List<DalvarixTypeConfigs> types = new();
            try
            {
                var configs = Directory.GetFiles("Configurations/LEDTYPES", "*.xml");
                foreach (var cpath in configs)
                {
                    // The match is made against the whole path and is case-sensitive, so a folder
                    // name containing "Template" also causes its file to be skipped.
                    if (cpath.Contains("Template"))
                    {
                        continue;
                    }
                    string fullText = System.IO.File.ReadAllText(cpath);

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(fullText);
                    XmlNode root = doc.SelectSingleNode("DalvarixTypeConfigs");
                    DalvarixType typeConfig = new();
                    // int.Parse and bool.Parse throw on bad text, and a missing element makes
                    // SelectSingleNode return null. Either way the catch below is reached.
                    typeConfig.AiId = int.Parse(root.SelectSingleNode("AiId").InnerText);
                    typeConfig.IsLightModeEnable1 = bool.Parse(root.SelectSingleNode("IsLightModeEnable1").InnerText);
                    typeConfig.IsLightModeEnable2 = bool.Parse(root.SelectSingleNode("IsLightModeEnable2").InnerText);
                    typeConfig.IsLightModeEnable3 = bool.Parse(root.SelectSingleNode("IsLightModeEnable3").InnerText);
                    typeConfig.IsLightModeEnable4 = bool.Parse(root.SelectSingleNode("IsLightModeEnable4").InnerText);
                    typeConfig.IsLightModeEnable5 = bool.Parse(root.SelectSingleNode("IsLightModeEnable5").InnerText);
                    // The returned object is read separately by Xmlhelper from the same path; the
                    // DalvarixType fields parsed above are not added to the result.
                    DalvarixTypeConfigs typeConfigs = Xmlhelper.ReadSettings<DalvarixTypeConfigs>(cpath);
                    typeConfigs.filepath = cpath;

                    types.Add(typeConfigs);
                }
            }
            catch (Exception ex)
            {
                AppLog.Error("获取主程序所有晶圆型号信息失败：" + ex.ToString());
            }

            return types;
        }

        /// <summary>
        /// Same source as GetAllTypes, but each file has its own try, so a broken file is logged
        /// and skipped while the others are still read. Directory.GetFiles sits outside the try, so
        /// a missing folder propagates to the caller.
        /// </summary>
        private List<DalvarixType> GetAllDalvarix()
        {
            List<DalvarixType> types = new List<DalvarixType>();
            var configs = Directory.GetFiles("Configurations/LEDTYPES", "*.xml");
            foreach (var cpath in configs)
            {
                if (cpath.IndexOf("Template") != -1)
                {
                    continue;
                }
                try
                {
                    string fullText = System.IO.File.ReadAllText(cpath);

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(fullText);
                    XmlNode root = doc.SelectSingleNode("DalvarixTypeConfigs");
                    DalvarixType typeConfig = new DalvarixType();
                    typeConfig.AiId = int.Parse(root.SelectSingleNode("AiId").InnerText);
                    typeConfig.IsLightModeEnable1 = bool.Parse(root.SelectSingleNode("IsLightModeEnable1").InnerText);
                    typeConfig.IsLightModeEnable2 = bool.Parse(root.SelectSingleNode("IsLightModeEnable2").InnerText);
                    typeConfig.IsLightModeEnable3 = bool.Parse(root.SelectSingleNode("IsLightModeEnable3").InnerText);
                    typeConfig.IsLightModeEnable4 = bool.Parse(root.SelectSingleNode("IsLightModeEnable4").InnerText);
                    typeConfig.IsLightModeEnable5 = bool.Parse(root.SelectSingleNode("IsLightModeEnable5").InnerText);
                    // DalvarixName must be present; without it the SelectSingleNode result is null
                    // and the file is skipped by the catch.
                    typeConfig.DalvarixName = root.SelectSingleNode("DalvarixName").InnerText;
                    types.Add(typeConfig);
                }
                catch (Exception ex)
                {
                    AppLog.Error("获取晶圆型号信息失败：\r\n" + cpath + "\r\n" + ex.ToString());
                }
            }

            return types;
        }

        /// <summary>
        /// Deletes every file under path, depth first. A directory is removed only if it is already
        /// empty at the moment it is visited. Example: path holds a.txt and an empty subfolder s.
        /// The call deletes a.txt and removes s, and path itself stays, now empty. Errors are
        /// logged, and the rest of that level stops.
        /// </summary>
        private void DeleteDirRecu(string path)
        {
            try
            {
                DirectoryInfo dic = new DirectoryInfo(path);
                System.IO.DirectoryInfo[] dicArray = dic.GetDirectories();
                FileInfo[] file = dic.GetFiles();
                // This branch runs only for an empty directory, so the recursive flag has nothing
                // further to remove.
                if (file.Length + dicArray.Length == 0)
                    Directory.Delete(path, true);
                if (file.Length != 0)
                {
                    for (int i = 0; i < file.Length; i++)
                    {
                        string pa = path + "/" + file[i].Name.ToString();
                        System.IO.File.Delete(pa);
                    }
                }
                if (dicArray.Length != 0)
                {
                    for (int j = 0; j < dicArray.Length; j++)
                    {
                        string pa = path + "/" + dicArray[j].Name.ToString();
                        DeleteDirRecu(pa);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLog.Error("删除文件:" + ex.Message);
            }
        }

        /// <summary>
        /// Parses text of the form "(a,b,…)" by taking what lies between the first '(' and the
        /// first ')', splitting on commas and parsing each part. The result is sticky: after one
        /// part fails, that part and every later one become 0 and false is returned. Examples:
        /// "(640,480)" gives [640, 480] and true; "(640,x,3)" gives [640, 0, 0] and false;
        /// "640,480" gives null and false.
        /// </summary>
        private bool GetIntArray(string value, out int[] IntArray)
        {
            IntArray = null;
            bool bret = true;
            int start = value.IndexOf('(');
            int end = value.IndexOf(')');
            if (start != -1 && end != -1)
            {
                string str = value.Substring(start + 1, end - start - 1);
                string[] split = str.Split(',');
                if (split.Length > 0)
                {
                    IntArray = new int[split.Length];
                    for (int i = 0; i < split.Length; i++)
                    {
                        // int.TryParse accepts leading and trailing spaces, so "(640, 480)" parses
                        // the same as "(640,480)". An empty item, as in "()", fails.
                        bret &= int.TryParse(split[i], out int sp);
                        IntArray[i] = bret ? sp : 0;
                    }
                }
                else
                {
                    bret = false;
                }
            }
            else
            {
                bret = false;
            }
            return bret;
        }

        /// <summary>
        /// XML反序列化。
        /// </summary>
        public static T Deserialize<T>(ByteString content)
        {
            // Copies the protobuf ByteString into an array and reads it with an XmlSerializer
            // built for T. The XML's root element must match T's serialized form, or Deserialize
            // throws.
            byte[] byteArray = content.ToByteArray();
            MemoryStream stream = new MemoryStream(byteArray);
            stream.Seek(0, SeekOrigin.Begin);
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
            T item = (T)serializer.Deserialize(stream);
            stream.Close();
            return item;
        }
        /// <summary>
        /// XML序列化
        /// </summary>
        public static byte[] Serialize<T>(object obj)
        {
            // The serializer is built for T, not for the runtime type of obj, so obj must be a T.
            // The bytes are the XML that Deserialize expects back.
            byte[] buffer;
            using (MemoryStream ms = new MemoryStream())
            {
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                serializer.Serialize(ms, obj);
                buffer = ms.ToArray();
            }
            return buffer;
        }

        /// <summary>
        /// Opens the file read-only and reads it into a buffer sized by the stream length. A
        /// missing file throws FileNotFoundException to the caller.
        /// </summary>
        public static byte[] FileToByte(string filepath)
        {
            byte[] byteBuffer;
            FileStream fsTest = new FileStream(filepath, FileMode.Open, FileAccess.Read);
            byteBuffer = new byte[fsTest.Length];
            fsTest.Read(byteBuffer, 0, (int)fsTest.Length);
            fsTest.Close();

            return byteBuffer;
        }

        /// <summary>
        /// Creates the parent folder when needed and then replaces the whole file. The path must
        /// include a folder, as the model paths built from baseDirectory do.
        /// </summary>
        public static void ByteToFile(string filepath, byte[] byteBuffer)
        {
            string path = Path.GetDirectoryName(filepath);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            File.WriteAllBytes(filepath, byteBuffer);
        }
    }
}
