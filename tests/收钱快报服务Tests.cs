/*
 * Runs the program's client against the 通知服务 server process and checks what each pushed or
 * requested message leads to: a sale record, a spoken sound file, a cached image, the network time
 * offset, the heartbeat interval. 推送 types a line on the server's input, the server forwards it to
 * clients with notifications on, and the tests poll with 替身进程.等到 for the effect. Tests that swap a
 * static port, delegate or 收钱快报服务.def put the old value back in finally, because those statics are
 * shared by every test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using 收钱快报;
using 服务端;
using 进销存;

/// <summary>
/// Starts the notification stand-in on a free port and joins the program to it as the start does.
/// </summary>
public class 通知服务Fixture : 替身进程
{
    public 通知服务Fixture()
    {
        // The port is set before either side starts, so the server listens on it and the client
        // connects to it.
        CSocket.服务器端口 = 空闲端口();
        启动("mono", "通知服务.exe", CSocket.服务器端口);
        收钱快报.启动.连接收钱快报服务();
        // The server prints 收到 and the type for each message, so one logged 获取时间Now request shows
        // the client is connected and talking before any test runs.
        等到(() => 行数("收到 获取时间Now") == 1);
    }

    public void 推送(string 行)
    {
        进程.StandardInput.WriteLine(行);
        // Flush sends the line at once; the server splits it at the first space into a command and
        // its value.
        进程.StandardInput.Flush();
    }
}

/// <summary>
/// The speech fixture is needed too, because a pushed payment is also spoken into a sound file.
/// </summary>
public class 收钱快报服务Tests : IClassFixture<通知服务Fixture>, IClassFixture<语音合成Fixture>
{
    private readonly 通知服务Fixture 服务;

    public 收钱快报服务Tests(通知服务Fixture 服务)
    {
        this.服务 = 服务;
        // No products: each payment is one 未知商品 line. The draw over the products other tests
        // leave behind can search for a long time when no combination fits the amount.
        商品.字段list = new List<商品>();
    }

    [Fact]
    public void 推送的收款_经钩子记为销售记录()
    {
        // Next(1, 9000) gives 1 to 8999, so the amount is 10.01 to 99.99; counting matching
        // records before and after keeps older rows with the same amount from mattering.
        var 金额 = 10 + new Random().Next(1, 9000) / 100m;
        Func<int> 记录数 = () => 数据库.默认.ToListSql<销售记录>("select * from 销售记录").Count(r => r.实收金额 == 金额);
        var 原有 = 记录数();
        // InvariantCulture keeps a '.' decimal point whatever the machine's culture.
        服务.推送("收款 " + 金额.ToString(System.Globalization.CultureInfo.InvariantCulture));
        替身进程.等到(() => 记录数() == 原有 + 1);
    }

    [Fact]
    public void 推送的收款_播报的声音存于取声音路径()
    {
        var 金额 = (10 + new Random().Next(1, 9000) / 100m).ToString(System.Globalization.CultureInfo.InvariantCulture);
        var 路径 = 启动.播报人.取声音路径("收款" + 金额 + "元");
        服务.推送("收款 " + 金额);
        // Waiting for more than 2000 bytes keeps a file holding little more than a header from
        // passing; RIFF opens a WAV file.
        替身进程.等到(() => File.Exists(路径) && new FileInfo(路径).Length > 2000);
        Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(路径), 0, 4));
    }

    [Fact]
    public void 无服务时_连接为null_接收循环等待后再试()
    {
        var 原端口 = CSocket.服务器端口;
        CSocket.服务器端口 = 替身进程.空闲端口();
        try
        {
            var 客户端 = new CSocket();
            // Nothing listens on the fresh port, so the connect fails and Socket stays null.
            客户端.创建连接();
            Assert.Null(客户端.Socket);
            var 计时 = Stopwatch.StartNew();
            客户端.SocketReceive();
            // With no socket the receive loop sleeps 重连间隔毫秒 (3000 ms) and returns; 2500 leaves
            // slack for timer error.
            Assert.True(计时.ElapsedMilliseconds >= 2500);
        }
        finally
        {
            CSocket.服务器端口 = 原端口;
        }
    }

    [Fact]
    public void 开启扫码提示服务_返回服务端的答复_不答复时限时返回空()
    {
        Assert.Equal("收款通知已关闭", 收钱快报服务.开启扫码提示服务(false));
        Assert.Equal("收款通知已开启", 收钱快报服务.开启扫码提示服务(true));

        // A server that takes the connection and never answers.
        var 监听 = new TcpListener(IPAddress.Loopback, 0);
        监听.Start();
        var 原服务 = 收钱快报服务.def;
        var 原端口 = CSocket.服务器端口;
        // The listener's backlog takes the connection though nothing calls Accept, so the client
        // connects but never gets a reply.
        CSocket.服务器端口 = ((IPEndPoint)监听.LocalEndpoint).Port;
        // A fresh instance makes 开启扫码提示服务 connect to the silent port instead of the running
        // server.
        收钱快报服务.def = new 收钱快报服务();
        try
        {
            var 答复 = Task.Run(() => 收钱快报服务.开启扫码提示服务(false));
            // The call must give up after 答复等待毫秒, with 5 s of slack, and return an empty string.
            Assert.True(答复.Wait(收钱快报服务.答复等待毫秒 + 5000));
            Assert.Equal("", 答复.Result);
        }
        finally
        {
            收钱快报服务.退出();
            收钱快报服务.def = 原服务;
            CSocket.服务器端口 = 原端口;
            监听.Stop();
        }
    }

    [Fact]
    public void 重新连接_合并通知时_在后台进行并立即返回()
    {
        var 日志 = Path.Combine(功能函数.数据目录, "日志.txt");
        Func<int> 提示数 = () => File.Exists(日志) ? File.ReadAllLines(日志).Count(l => l.Contains("正在重新连接服务器")) : 0;
        var 原有 = 提示数();
        var 原合并 = 收钱快报服务.合并收款码扫码通知;
        收钱快报服务.合并收款码扫码通知 = () => true;
        try
        {
            // Run on a task so a reconnect that blocks fails the 5 s wait instead of hanging the
            // test; the notice is then expected once, later.
            Assert.True(Task.Run(() => 收钱快报服务.def.重新连接()).Wait(5000));
            替身进程.等到(() => 提示数() == 原有 + 1);
        }
        finally
        {
            收钱快报服务.合并收款码扫码通知 = 原合并;
        }
    }

    [Fact]
    public void 获取image_图片存入缓存_空名称不发送()
    {
        var 名称 = "图" + Guid.NewGuid().ToString("N");
        var 原有 = 服务.行数("收到 获取image");
        // The empty name must send nothing: the server logs one line per 获取image request, and this
        // call goes first on the same connection, so any line it caused would be there by the time
        // the named image is cached.
        收钱快报服务.def.获取image("");
        收钱快报服务.def.获取image(名称);
        替身进程.等到(() => 数据库.缓存图片.Contains(名称));
        // 160 is the width of the bitmap the server draws for any name.
        Assert.Equal(160, 数据库.缓存图片.Get(名称).Width);
        Assert.Equal(原有 + 1, 服务.行数("收到 获取image"));
    }

    [Fact]
    public void 获取时间Now_设置网络时间的偏差()
    {
        // Sent and local ticks are equal here, so the offset becomes about one hour.
        网络时间.设置时间(DateTime.Now.AddHours(1).Ticks, DateTime.Now.Ticks);
        Assert.True(网络时间.Now > DateTime.Now.AddMinutes(59));
        收钱快报服务.def.获取时间Now(DateTime.Now);
        // The server runs on this machine, so its answer should bring the offset back under a
        // second.
        替身进程.等到(() => Math.Abs((网络时间.Now - DateTime.Now).TotalSeconds) < 1);
    }

    [Fact]
    public void 开始充值_只触发取消付款()
    {
        var 原取消 = 收钱快报服务.取消付款;
        var 原完成 = 收钱快报服务.充值完成;
        bool 已取消 = false, 已完成 = false;
        收钱快报服务.取消付款 = () => 已取消 = true;
        收钱快报服务.充值完成 = 天数 => 已完成 = true;
        try
        {
            收钱快报服务.def.开始充值();
            替身进程.等到(() => 已取消);
            // Gives a later message 300 ms to arrive before checking that no top-up was reported.
            Thread.Sleep(300);
            Assert.False(已完成);
        }
        finally
        {
            收钱快报服务.取消付款 = 原取消;
            收钱快报服务.充值完成 = 原完成;
        }
    }

    [Fact]
    public void 设置心跳时长_改变心跳时间间隔()
    {
        var 原值 = 在线服务.登陆值.心跳时间间隔;
        服务.推送("心跳时长 37");
        // The server turns this line into 设置心跳时长(37) for every client with notifications on.
        替身进程.等到(() => 在线服务.登陆值.心跳时间间隔 == 37);
        在线服务.登陆值.心跳时间间隔 = 原值;
    }
}
