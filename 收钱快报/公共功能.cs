/*
 * Keeps one log file, 日志.txt in the data folder, written under a single lock. Notices go to that
 * log and to the main window's label, and exceptions go to the log and then to the server.
 */
using System;
using System.IO;
using 收钱快报.ServiceReference2;

namespace 收钱快报
{
    public static class 公共功能
    {
        /// <summary>
        /// The main window's notice label; set by the start.
        /// </summary>
        public static 标签 提示标签;
        private static readonly object 日志锁 = new object();

        public static void 添加日志(string 标题, string 内容)
        {
            lock (日志锁)
            {
                // A line that can't be written, for example while the file is held open elsewhere,
                // is dropped and the caller goes on.
                try
                {
                    File.AppendAllText(Path.Combine(功能函数.数据目录, "日志.txt"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + 标题 + " " + 内容 + Environment.NewLine);
                }
                catch (IOException)
                {
                }
            }
        }

        public static void 提示(string 内容)
        {
            添加日志("提示", 内容);
            // Read once into a local so the checks and the update act on the same label, even if
            // the field changes meanwhile.
            var 标签 = 提示标签;
            if (标签 == null || 标签.IsDisposed || !标签.IsHandleCreated)
                return;
            // BeginInvoke runs the update on the label's UI thread and returns at once, so a
            // notice can be posted from a background thread.
            标签.BeginInvoke((Action)(() => 标签.Text = 内容));
        }

        /// <summary>
        /// Logs the exception, then reports it to the server.
        /// </summary>
        public static void 记录异常(Exception e, string 说明)
        {
            添加日志("异常 " + 说明, e.ToString());
            var 记录 = new 异常记录
            {
                异常 = e.Message,
                堆栈 = e.ToString(),
                时间 = DateTime.Now,
                用户id = 服务端.在线服务.id,
                类型 = 说明,
            };
            ServiceInvoke.Invoke(client => client.客户端异常(记录));
        }
    }

    public static class 提示
    {
        public static void Invoke(string 内容) => 公共功能.提示(内容);
    }

    public static class 文本
    {
        public static bool is空(string s) => string.IsNullOrEmpty(s);

        public static bool is非空(string s) => !string.IsNullOrEmpty(s);
    }
}
