using System;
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
            Application.Run(窗口);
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
