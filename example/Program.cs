// 示例：做检测主程序的那部分——在自己的目录下运行，读取配置(默认从平台，参数 offline 时从本地)，
// 打印料型及其缺陷类别、当前工位一个区域的各参数块摘要，然后保存并提交。
using System.ComponentModel;
using Sense.Algorithm.Chip;

// Config must load before anything reads AppCfg.Cfg, so a failed read prints its message and exits
// with 1. The final exit code is 0 only if SaveCfg succeeds.
Directory.SetCurrentDirectory(AppContext.BaseDirectory);
if (!AppCfg.Instance.ReadCfg(out string msg, offline: args.Contains("offline")))
{
    Console.WriteLine("读取配置失败：" + msg);
    return 1;
}

foreach (ProductInfo product in AppCfg.Cfg.products)
    Console.WriteLine($"料型 {product.id} {product.model} 缺陷类别：" + string.Join("，", product.NGClasses.Select(c => c.ID + "-" + c.DefectName)));

// Takes the first position and the first region of its first group, so empty collections here
// throw.
PositionInfo pos = AppCfg.Cfg.CurrProduct.Positions[0];
RegionInfo region = pos.MulRegions[0][0];
Console.WriteLine($"当前料型 {AppCfg.Cfg.CurrProduct.id} 工位 {pos.id} 区域 {region.id}：");
foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(region))
{
    object block = p.GetValue(region);
    // Keeps only browsable, non-null properties of class type other than string, which are the
    // nested parameter blocks.
    if (p.IsBrowsable && block != null && p.PropertyType.IsClass && p.PropertyType != typeof(string))
        Console.WriteLine($"  {p.Category} {TypeDescriptor.GetConverter(block).ConvertToString(block)}");
}

return AppCfg.Instance.SaveCfg(true) ? 0 : 1;
