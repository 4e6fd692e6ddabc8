using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace 收钱快报
{
    public static class 功能函数
    {
        /// <summary>
        /// The data folder (SQLite files, log, sound cache), from the setting 数据目录; empty means
        /// a folder 数据 beside the program, a relative path is taken from the program's folder.
        /// </summary>
        public static readonly string 数据目录 = 取数据目录();

        private static string 取数据目录()
        {
            var 目录 = ConfigurationManager.AppSettings["数据目录"];
            if (文本.is空(目录))
                目录 = "数据";
            目录 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, 目录);
            Directory.CreateDirectory(目录);
            return 目录;
        }

        /// <summary>
        /// Items are handled one at a time, in the order they were added, on a background thread.
        /// </summary>
        public class 处理队列base<T>
        {
            private readonly Queue<T> 队列 = new Queue<T>();
            private readonly Action<T> 处理;
            private bool 正在处理;

            public 处理队列base(Action<T> 处理)
            {
                this.处理 = 处理;
            }

            public void 添加(T 项)
            {
                lock (队列)
                {
                    队列.Enqueue(项);
                    if (正在处理) return;
                    正在处理 = true;
                }
                new Thread(处理全部) { IsBackground = true }.Start();
            }

            private void 处理全部()
            {
                while (true)
                {
                    T 项;
                    lock (队列)
                    {
                        if (队列.Count == 0)
                        {
                            正在处理 = false;
                            return;
                        }
                        项 = 队列.Dequeue();
                    }
                    try
                    {
                        处理(项);
                    }
                    catch (Exception e)
                    {
                        公共功能.添加日志("处理队列", e.ToString());
                    }
                }
            }
        }

        private static readonly Dictionary<KeyValuePair<MethodInfo, object>, Thread> 后台线程s = new Dictionary<KeyValuePair<MethodInfo, object>, Thread>();

        /// <summary>
        /// Runs the action on a background thread, unless a thread for the same method and target
        /// is still running.
        /// </summary>
        /// <returns>whether it started one</returns>
        public static bool 唯一后台线程(Action 动作)
        {
            var 键 = new KeyValuePair<MethodInfo, object>(动作.Method, 动作.Target);
            lock (后台线程s)
            {
                if (后台线程s.TryGetValue(键, out Thread 线程) && 线程.IsAlive)
                    return false;
                线程 = new Thread(() =>
                {
                    try
                    {
                        动作();
                    }
                    catch (Exception e)
                    {
                        公共功能.添加日志("后台线程", e.ToString());
                    }
                }) { IsBackground = true };
                后台线程s[键] = 线程;
                线程.Start();
            }
            return true;
        }

        /// <summary>
        /// Waits; on the UI thread the window keeps painting meanwhile.
        /// </summary>
        public static void 延时(int 毫秒)
        {
            if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
            {
                Thread.Sleep(毫秒);
                return;
            }
            var 结束 = DateTime.Now.AddMilliseconds(毫秒);
            while (DateTime.Now < 结束)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static string UrlEncode(string 内容)
        {
            return HttpUtility.UrlEncode(内容, Encoding.UTF8);
        }

        /// <summary>
        /// The sound cache file of this phrase for this voice, under the data folder.
        /// </summary>
        public static string 合成声音路径(string 短语, string 名称, int 语速, int 音调, int 音量)
        {
            var 目录 = Path.Combine(数据目录, "声音", string.Format("{0}_{1}_{2}_{3}", 名称, 语速, 音调, 音量));
            Directory.CreateDirectory(目录);
            foreach (var c in Path.GetInvalidFileNameChars())
                短语 = 短语.Replace(c, '_');
            return Path.Combine(目录, 短语 + ".wav");
        }
    }
}
