using System;

namespace F210_
{
    /// <summary>
    /// 日志输出 (写到标准错误输出)
    /// </summary>
    public static class BeltarixLogUtils
    {
        public static void WriteLogs(string content)
        {
            // Local time to the second, written to standard error rather than standard output.
            Console.Error.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + content);
        }
    }
}
