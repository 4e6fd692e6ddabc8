using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

/// <summary>
/// A stand-in from stubs/ run as its own process beside the tests, its output lines kept.
/// </summary>
public abstract class 替身进程 : IDisposable
{
    protected Process 进程;
    private readonly List<string> 输出 = new List<string>();

    public static int 空闲端口()
    {
        var 监听 = new TcpListener(IPAddress.Loopback, 0);
        监听.Start();
        var 端口 = ((IPEndPoint)监听.LocalEndpoint).Port;
        监听.Stop();
        return 端口;
    }

    public static void 等到(Func<bool> 条件, int 毫秒 = 15000)
    {
        var 结束 = DateTime.Now.AddMilliseconds(毫秒);
        while (!条件())
        {
            Assert.True(DateTime.Now < 结束, "timed out");
            Thread.Sleep(50);
        }
    }

    /// <summary>
    /// Starts the program from the test folder with the port as its argument and waits until it
    /// listens.
    /// </summary>
    protected void 启动(string 运行器, string 文件, int 端口)
    {
        进程 = Process.Start(new ProcessStartInfo(运行器,
            "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, 文件) + "\" " + 端口)
        { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
        进程.OutputDataReceived += (o, e) => { lock (输出) 输出.Add(e.Data); };
        进程.BeginOutputReadLine();
        等到(() => 行数("listening") == 1);
    }

    /// <returns>how many output lines hold the text (case aside)</returns>
    public int 行数(string 内容)
    {
        lock (输出) return 输出.Count(l => l != null && l.IndexOf(内容, StringComparison.OrdinalIgnoreCase) >= 0);
    }

    public void Dispose()
    {
        进程.Kill();
    }
}
