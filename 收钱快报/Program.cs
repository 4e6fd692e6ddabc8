/*
 * Starts the program by hooking assembly resolution, then passing the command-line arguments to
 * 启动.运行.
 */
using System;
using System.Windows.Forms;

namespace 收钱快报
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Registered first, so any assembly that fails to load during 启动.运行 reaches this
            // handler.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(启动.CurrentDomain_AssemblyResolve);
            启动.运行(args);
        }
    }
}
