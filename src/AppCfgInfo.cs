/*
 * Holds the application settings loaded at start-up. They are shown in a PropertyGrid through the
 * Category, DisplayName, Description and Browsable attributes, and saved with XmlSerializer, where
 * XmlIgnore keeps products and allTypeList out of the file. The lookup methods scan AIDefects,
 * allTypeList and products in order by ID. Setting currrentProductID also resolves CurrProduct
 * from products, so products must be filled before that assignment. LanInfo holds the network
 * settings, and LanInfoConverter lets the grid show them as one editable string and parse edits
 * back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// App配置类，App启动时加载
    /// </summary>
    [Serializable]
    public class AppCfgInfo
    {
        [Category("1基本信息")]
        [Description("为True时部分功能不可用")]
        [DisplayName("测试模式")]
        [Browsable(true)]
        public bool testMode { get; set; }

        public int saveMode { get; set; }
        public string singleImgPath { get; set; }
        public int saveDays { get; set; }

        //图片保存路径
        public string save_path { get; set; }
        //OK图片保存比率
        public double ratio_ok { get; set; }

        public AIDefectClass GetAIDefect(int id)
        {
            // Returns the first AIDefectClass whose ID equals id, or null when none matches.
            AIDefectClass adc = null;
            foreach (AIDefectClass ad in this.AIDefects)
            {
                if (ad.ID == id)
                {
                    adc = ad;
                    break;
                }
            }
            return adc;
        }


        private int currproductID = 0;

        /// <summary>
        /// This field is left out of binary serialization of this [Serializable] class. After such
        /// deserialization currProduct is null even though currproductID is restored, and assigning
        /// currrentProductID again resolves it.
        /// </summary>
        [NonSerialized]
        private ProductInfo currProduct;

        [Category("1基本信息")]
        [Description("产品数量")]
        [DisplayName("产品数量")]
        [ReadOnly(true)]
        [Browsable(true)]
        public int ProductCount
        { get { return this.products.Count; } }

        [Category("1基本信息")]
        [Description("当前产品序号")]
        [DisplayName("当前产品")]
        [Browsable(true)]
        public int currrentProductID
        {
            get { return currproductID; }
            // Each assignment replaces currProduct with the matching entry from products, or with
            // null if no product has that id. When XmlSerializer sets this property during
            // loading, products is still its empty initial list because it is XmlIgnore, so
            // CurrProduct stays null until the property is assigned again after products is
            // filled.
            set { currproductID = value; this.currProduct = GetProduct(value); }
        }

        [Category("1基本信息")]
        [Description("模板产品序号，添加新型号时按此类型添加")]
        [DisplayName("模板产品")]
        [Browsable(true)]
        public int modelProductID { get; set; }

        [Category("1基本信息")]
        [Description("当前设置产品序号")]
        [DisplayName("当前设置产品")]
        [Browsable(true)]
        public int setProductID { get; set; }

        /// <summary>
        /// The setter writes currProduct directly without touching currproductID, so the two can
        /// disagree if only this property is assigned.
        /// </summary>
        [XmlIgnore]
        public ProductInfo CurrProduct { get { return currProduct; } set { currProduct = value; } }


        public DalvarixType GetDalvarixType(int id)
        {
            // Unlike the other lookups, this loop does not break, so if several entries share an
            // AiId the last one is returned; it returns null when none matches.
            DalvarixType at = null;
            for (int i = 0; i < this.allTypeList.Count; i++)
            {
                if (this.allTypeList[i].AiId == id)
                {
                    at = this.allTypeList[i];
                }
            }
            return at;
        }

        [Category("1基本信息")]
        [Description("错误图片保存路径，只需要设置盘符")]
        [DisplayName("错误图片盘符")]
        [Browsable(true)]
        public string errImageDisk { get; set; }

        [Category("1基本信息")]
        [Description("是否保存错误图片")]
        [DisplayName("错误图片盘符")]
        [Browsable(true)]
        public bool errImageFlag { get; set; }


        [Browsable(false)]
        public string xmlName { get; set; }


        public bool saveReport { get; set; } = false;
        public bool saveAllReport { get; set; } = false;
        public bool saveRotate { get; set; } = false;
        public string ImagePath { get; set; } = "Z:";
        public string SaveDisk { get; set; } = "F";

        public bool showMode { get; set; } = false;

        public bool procAll { get; set; } = false;


        //本地图片保存
        //OK时是否保存图片
        public bool save_ok { get; set; } = false;
        //NG时是否保存图片
        public bool save_ng { get; set; } = true;
        //OK图片保存比率
        public int save_ok_count { get; set; } = 1;

        //是否启用共享文件夹保存图片
        public bool ShareEnable { get; set; } = false;
        public List<AIDefectClass> AIDefects { get; set; } = new List<AIDefectClass>();

        public string MachinePath { get; set; } = @"D:\Sense\Sense_Dalvarix_Semiautomatic\bin\Debug\Configurations";
        public string MainMachinePath { get; set; } = @"D:\Sense\Sense_Dalvarix_Semiautomatic\bin\Debug\Configurations";

        public bool SaveNoChip { get; set; } = false;

        [XmlIgnore]
        public List<DalvarixType> allTypeList { get; set; } = new List<DalvarixType>();
        [Category("2网口信息")]
        [Browsable(true)]
        public LanInfo lanPort { get; set; } = new LanInfo();

        /// <summary>
        /// XmlIgnore keeps the product list out of this class's XML, so ProductCount and every
        /// product lookup see only the entries added after loading.
        /// </summary>
        [Browsable(true)]
        [DisplayName("产品信息")]
        [Description("产品集合")]
        [XmlIgnore]
        public List<ProductInfo> products { get; set; } = new List<ProductInfo>();


        //根据物料ID从list中取值
        public ProductInfo GetProduct(int nID)
        {
            ProductInfo product = null;
            foreach (ProductInfo prod in this.products)
            {
                if (prod.id == nID)
                {
                    product = prod;
                    break;
                }
            }
            return product;
        }

        //添加前判断物料ID是否已经存在
        public bool ExsitProduct(int nID)
        {
            // Uses the same scan as GetProduct, returning true on the first product whose id
            // equals nID and false for an empty list.
            bool bExist = false;
            foreach (ProductInfo prod in this.products)
            {
                if (prod.id == nID)
                {
                    bExist = true;
                    break;
                }
            }
            return bExist;
        }
    }

    //网口基本信息类，GUCClient与其他设备交互的IP，端口
    [TypeConverter(typeof(LanInfoConverter))]
    [Description("展开查看网口信息")]
    [DisplayName("网口信息")]
    public class LanInfo
    {
        [Description("网口IP地址")]
        [DisplayName("IP地址")]
        public string ip { get; set; } = "192.168.10.1";
        [Description("网口端口")]
        [DisplayName("端口")]
        public int port { get; set; } = 8001;
        /// <summary>
        /// This value is neither shown in the grid summary nor parsed back by LanInfoConverter;
        /// only ip and port take part in that string.
        /// </summary>
        [Description("代表此从机是否有显卡，0-没有，1-有")]
        [DisplayName("有显卡")]
        public int cuda { get; set; } = 0;
        public string xmlName { get; set; } = ".../config_socket.xml";

    }

    /// <summary>
    /// ExpandableObjectConverter lets the grid expand LanInfo into its properties, and the
    /// overrides below also let the collapsed row show and accept a single string.
    /// </summary>
    public class LanInfoConverter : ExpandableObjectConverter
    {
        //在ConvertTo方法中，你可以将对象转换为字符串或其他所需的格式
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is LanInfo)
            {
                LanInfo my = (LanInfo)value;
                return "IP地址：" + my.ip + ",端口:" + my.port.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
        //在ConvertFrom方法中，你可以通过字符串转换为对象类型，例如：
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    string str = (string)value;
                    int n1 = str.IndexOfAny(new[] { ':', '：' });
                    int n2 = str.IndexOf(',');
                    // If the string has no colon or no comma, no object is built and control falls
                    // through to base.ConvertFrom.
                    if (n1 != -1 && n2 != -1)
                    {
                        string ip = str.Substring(n1 + 1, n2 - n1 - 1);

                        // The port colon is searched only after the comma. If none is found, n1
                        // becomes -1 and Substring(0) takes the entire input, which int.Parse
                        // rejects, sending control to the catch.
                        n1 = str.IndexOfAny(new[] { ':', '：' }, n2 + 1);
                        string port = str.Substring(n1 + 1);

                        // Only ip and port are overwritten on the object returned by
                        // ConverterHelper.CopyOfCurrent, so its other properties keep whatever
                        // that call supplied.
                        LanInfo lan = ConverterHelper.CopyOfCurrent<LanInfo>(context);

                        lan.ip = ip;
                        lan.port = int.Parse(port);
                        return lan;
                    }
                }
                catch (Exception ex)
                {
                    // A parse failure is only logged; execution then reaches base.ConvertFrom
                    // below instead of returning a LanInfo.
                    AppLog.Error(@"无法将“" + (string)value + @"”转换为 LanInfo 类型" + ex.ToString());
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
