/*
 * Each level method passes its tag to Write, which prefixes a local millisecond timestamp and
 * prints one console line.
 */
using System;

namespace Sense.Algorithm.Chip
{
    //日志：带时间和级别写到控制台
    public static class AppLog
    {
        public static void Info(string msg) => Write("INFO", msg);
        public static void Debug(string msg) => Write("DEBUG", msg);
        public static void Error(string msg) => Write("ERROR", msg);

        private static void Write(string level, string msg)
        {
            Console.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {msg}");
        }
    }
}
