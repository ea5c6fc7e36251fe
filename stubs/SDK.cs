// 替身(stand-in)：厂家 Sense.Client.SDK 的替代品，只含 AppCfg 调用的成员。
using System;
using System.Collections.Generic;

namespace Sense.Client.SDK
{
    public class ResponseData
    {
        public bool IsSuccess { get; set; }
        public string ErrorMsg { get; set; } = "";
    }

    public class ResponseData<T> : ResponseData
    {
        public List<T> Datas { get; set; } = new List<T>();
    }

    public static class Logger
    {
        public static void LogError(string msg, Exception ex)
        {
            Console.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [ERROR] {msg}{(ex == null ? "" : " " + ex)}");
        }
    }
}
