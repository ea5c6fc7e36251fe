// 替身(stand-in)：厂家 Sense.Client.Proto 消息类型的替代品，只含 AppCfg 读写的字段和平台存储所需的键。
using System.Collections.Generic;
using System.Xml.Serialization;
using Google.Protobuf;

namespace Sense.Client.Proto
{
    //配置项：ObjValue 为对象(如 AlgorithmGeneralParam 或料号ID)，ObjValue2 为可选的第二对象(如 Pos1)
    public class ConfigurationBuf
    {
        public string ObjValue { get; set; } = "";
        public string ObjValue2 { get; set; } = "";
        public string ParamName { get; set; } = "";
        public string ParamValue { get; set; } = "";
    }

    public class MaterialBuf
    {
        public string MaterialId { get; set; } = "";
        public string MaterialName { get; set; } = "";
    }

    public class MaterialParamBuf
    {
        public string MaterialId { get; set; } = "";
        public string ParamName { get; set; } = "";
        public string ParamValue { get; set; } = "";
    }

    public class NgTemplateBuf
    {
        public string TemplateId { get; set; } = "";
        public string MaterialId { get; set; } = "";
    }

    public class NgTemplateItemBuf
    {
        public string TemplateId { get; set; } = "";
        public int ItemNo { get; set; }
        public string ItemName { get; set; } = "";
        public string ItemDisplayColor { get; set; } = "";
    }

    public class BlobConfigurationBuf
    {
        public string Name { get; set; } = "";
        public ByteString Content { get; set; } = ByteString.Empty;
    }

    //platform/platform.xml 的内容
    [XmlRoot("Platform")]
    public class PlatformData
    {
        public List<ConfigurationBuf> Configurations { get; set; } = new List<ConfigurationBuf>();
        public List<MaterialBuf> Materials { get; set; } = new List<MaterialBuf>();
        public List<MaterialParamBuf> MaterialParams { get; set; } = new List<MaterialParamBuf>();
        public List<NgTemplateBuf> NgTemplates { get; set; } = new List<NgTemplateBuf>();
        public List<NgTemplateItemBuf> NgTemplateItems { get; set; } = new List<NgTemplateItemBuf>();
    }
}
