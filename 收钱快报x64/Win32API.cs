using System;
using System.Threading;

namespace 收钱快报
{
    public static class Win32API
    {
        /// <summary>
        /// The x64 launcher's entry: does what Program.Main does, on an STA thread as Main's
        /// [STAThread] gives it.
        /// </summary>
        public static void MyMain(string[] args)
        {
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(启动.CurrentDomain_AssemblyResolve);
            var 线程 = new Thread(() => 启动.运行(args));
            线程.SetApartmentState(ApartmentState.STA);
            线程.Start();
            线程.Join();
        }
    }
}
