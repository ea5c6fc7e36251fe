// 替身(stand-in)：厂家 Sense.Socket.AOIClient 的替代品。平台的数据放在程序目录下的 platform/ 文件夹：
// platform/platform.xml 存配置、料号、料号参数、NG模板及其项目；platform/blobs/<料号ID>/<前缀>/<文件名> 存文件。
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using Google.Protobuf;
using Sense.Client.Proto;
using Sense.Client.SDK;

namespace Sense.Socket.AOIClient
{
    public class PlatformSocketClient
    {
        public static PlatformSocketClient Instance { get; } = new PlatformSocketClient();

        internal readonly object sync = new object();
        internal string platformPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "platform");
        private volatile bool started;

        public void Init(string clientName)
        {
        }

        //连接平台
        public void Start()
        {
            started = true;
        }

        //等待已连接且平台数据存在，超时返回false
        internal bool WaitReady(int milliseconds)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!(started && File.Exists(Path.Combine(platformPath, "platform.xml"))))
            {
                if (sw.ElapsedMilliseconds >= milliseconds) return false;
                Thread.Sleep(20);
            }
            return true;
        }
    }

    public static class PlatformSocketHandler
    {
        public static int milliseconds = 15000;

        private static ResponseData<T> Request<T>(PlatformSocketClient client, Func<PlatformData, IEnumerable<T>> query)
        {
            ResponseData<T> rsp = new ResponseData<T>();
            if (!client.WaitReady(milliseconds))
            {
                rsp.ErrorMsg = "请求超时(" + milliseconds + "ms)：平台未连接";
                return rsp;
            }
            lock (client.sync)
            {
                PlatformData data;
                using (StreamReader sr = new StreamReader(Path.Combine(client.platformPath, "platform.xml")))
                    data = (PlatformData)new XmlSerializer(typeof(PlatformData)).Deserialize(sr);
                rsp.Datas = query(data).ToList();
            }
            rsp.IsSuccess = true;
            return rsp;
        }

        public static ResponseData<ConfigurationBuf> GetConfigurationByObjValue(PlatformSocketClient client, string objValue)
        {
            return GetConfigurationByObjValue(client, objValue, "");
        }

        public static ResponseData<ConfigurationBuf> GetConfigurationByObjValue(PlatformSocketClient client, string objValue, string objValue2)
        {
            return Request(client, d => d.Configurations.Where(c => c.ObjValue == objValue && c.ObjValue2 == objValue2));
        }

        public static ResponseData<MaterialBuf> GetAllMaterial(PlatformSocketClient client)
        {
            return Request(client, d => d.Materials);
        }

        public static ResponseData<MaterialParamBuf> GetMaterialParamByMaterialId(PlatformSocketClient client, string materialId)
        {
            return Request(client, d => d.MaterialParams.Where(p => p.MaterialId == materialId));
        }

        public static ResponseData<NgTemplateBuf> GetNgTemplateByMaterialId(PlatformSocketClient client, string materialId)
        {
            return Request(client, d => d.NgTemplates.Where(t => t.MaterialId == materialId));
        }

        public static ResponseData<NgTemplateItemBuf> GetNgTemplateByTemplateId(PlatformSocketClient client, string templateId)
        {
            return Request(client, d => d.NgTemplateItems.Where(i => i.TemplateId == templateId));
        }

        public static ResponseData<BlobConfigurationBuf> GetBlobConfigByName(PlatformSocketClient client, string materialId, string name)
        {
            string file = Path.Combine(client.platformPath, "blobs", materialId, name);
            return Request(client, d => File.Exists(file)
                ? new[] { new BlobConfigurationBuf { Name = name, Content = ByteString.CopyFrom(File.ReadAllBytes(file)) } }
                : new BlobConfigurationBuf[0]);
        }

        //按对象值、第二对象值和名称更新已有配置项的值，写回 platform.xml
        public static ResponseData UpdateConfigurations(PlatformSocketClient client, List<ConfigurationBuf> datas)
        {
            return Request(client, d =>
            {
                foreach (ConfigurationBuf buf in datas)
                    foreach (ConfigurationBuf c in d.Configurations.Where(c => c.ObjValue == buf.ObjValue && c.ObjValue2 == buf.ObjValue2 && c.ParamName == buf.ParamName))
                        c.ParamValue = buf.ParamValue;
                using (StreamWriter sw = new StreamWriter(Path.Combine(client.platformPath, "platform.xml")))
                    new XmlSerializer(typeof(PlatformData)).Serialize(sw, d);
                return new ConfigurationBuf[0];
            });
        }

        public static ResponseData AddOrUpdateBlobConfig(PlatformSocketClient client, string name, string extension, string materialId, string type, byte[] content, string prefix)
        {
            string file = Path.Combine(client.platformPath, "blobs", materialId, prefix, name);
            return Request(client, d =>
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllBytes(file, content);
                return new BlobConfigurationBuf[0];
            });
        }
    }
}
