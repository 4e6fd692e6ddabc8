using System;
using System.Globalization;
using System.Media;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace 收钱快报
{
    public static class 启动
    {
        public static void 运行(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Idle += 收钱快报窗口类.空闲;

            var 窗口 = new 收钱快报窗口类 { Text = "收钱快报", Size = new System.Drawing.Size(1200, 840) };
            var 提示标签 = new 标签 { Dock = DockStyle.Top, Text = "收钱快报" };
            var 收银台框 = new 分组框 { Text = "收银台", Dock = DockStyle.Fill };
            收银台框.Controls.Add(new 进销存.收银台 { Dock = DockStyle.Fill });
            窗口.Controls.Add(收银台框);
            窗口.Controls.Add(提示标签);
            公共功能.提示标签 = 提示标签;
            连接收钱快报服务();
            Application.Run(窗口);
            收钱快报服务.退出();
        }

        /// <summary>
        /// Sets 收钱快报服务's hooks, then, off the UI thread, keeps its connection, turns payment
        /// notifications on as soon as the server can be reached, asks for the server's time and
        /// sends a heartbeat every 在线服务.登陆值.心跳时间间隔 seconds.
        /// </summary>
        public static void 连接收钱快报服务()
        {
            收钱快报服务.外部处理 = (socket, 类型) => false;
            收钱快报服务.完成扫码 = () => 公共功能.提示("扫码完成");
            收钱快报服务.取消付款 = () => 公共功能.提示("付款已取消");
            收钱快报服务.充值完成 = 天数 => 公共功能.提示("充值完成:" + 天数 + "天");
            收钱快报服务.收款码扫码通知 = 收款;
            // 开启扫码提示服务 waits for the server's reply, so it is asked only over a live connection.
            收钱快报服务.主窗口类开启扫码提示服务 = 开启 => 收钱快报服务.心跳() && 收钱快报服务.开启扫码提示服务(开启).Contains("已开启");
            收钱快报服务.合并收款码扫码通知 = () => false;
            功能函数.唯一后台线程(保持连接);
        }

        private static void 收款(string 金额)
        {
            try
            {
                公共功能.提示("收款 " + 金额 + " 元");
                进销存.销售明细.处理收款(网络时间.Now, null, decimal.Parse(金额, CultureInfo.InvariantCulture), 0);
                播报(金额);
            }
            catch (Exception e)
            {
                公共功能.记录异常(e, "收款");
            }
        }

        /// <summary>
        /// The voice that announces payments.
        /// </summary>
        public static 语音合成人类 播报人 = new 语音合成人类("度小美", 50, 50, 50);

        /// <summary>
        /// Speaks the amount: the cached sound of the phrase, else one synthesised now and cached;
        /// it plays without blocking.
        /// </summary>
        private static void 播报(string 金额)
        {
            var 短语 = "收款" + 金额 + "元";
            var 路径 = 播报人.取声音路径(短语);
            if (!File.Exists(路径))
            {
                var 声音 = 播报人.合成(短语);
                if (声音 == null) return;
                File.WriteAllBytes(路径, 声音);
            }
            new SoundPlayer(路径).Play();
        }

        private static void 保持连接()
        {
            收钱快报服务.def.保持连接();
            while (!收钱快报服务.主窗口类开启扫码提示服务(true))
                Thread.Sleep(CSocket.重连间隔毫秒);
            收钱快报服务.def.获取时间Now(DateTime.Now);
            while (true)
            {
                Thread.Sleep(在线服务.登陆值.心跳时间间隔 * 1000);
                收钱快报服务.心跳();
            }
        }

        /// <summary>
        /// Loads an assembly the runtime can't find from the program's folder, by its simple name
        /// (.dll or .exe), whatever its version; null when there is none.
        /// </summary>
        public static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            var 名称 = new AssemblyName(args.Name).Name;
            foreach (var 扩展名 in new[] { ".dll", ".exe" })
            {
                var 路径 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, 名称 + 扩展名);
                if (File.Exists(路径))
                    return Assembly.LoadFrom(路径);
            }
            return null;
        }
    }
}
