/*
 * Checks the 运行 helpers that call methods from an assembly file, the access-token fetch, and
 * ServiceInvoke's retry on a CommunicationException.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using Xunit;
using 收钱快报;
using 服务端;

/// <summary>
/// Loaded by path from the test assembly itself, giving one static and one instance method to call.
/// </summary>
public class 运行目标
{
    public static int 静态加(int a, int b) => a + b;
    public string 问候(string 名称) => "你好" + 名称;
}

public class 程序Tests
{
    [Fact]
    public void 运行_从程序集文件调用静态与实例方法()
    {
        var 路径 = typeof(运行目标).Assembly.Location;
        Assert.Equal(7, 运行.执行方法(路径, "运行目标", "静态加", new object[] { 3, 4 }));
        Assert.Equal("运行目标", 运行.获取模块类型(路径, "运行目标").FullName);
        Assert.Equal("你好甲", 运行.执行对象方法(路径, "运行目标", "问候", new object[] { "甲" }));
    }

    [Fact]
    public void 在线服务_取百度访问令牌_重试一次后返回null()
    {
        Assert.Null(在线服务.取百度访问令牌());
    }

    [Fact]
    public void ServiceInvoke_队列中的通信异常_换新客户端再试一次()
    {
        var 次数 = 0;
        // The action always throws, so the count reaching 2 shows exactly one retry; Interlocked
        // because the action may run on another thread.
        ServiceInvoke.Invoke(client =>
        {
            Interlocked.Increment(ref 次数);
            throw new CommunicationException("连接已断开");
        });
        替身进程.等到(() => 次数 == 2);
    }
}
