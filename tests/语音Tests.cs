using System;
using System.Net;
using System.Text;
using Xunit;
using 收钱快报;

/// <summary>
/// Starts the text-to-speech stand-in on a free port; web requests go through it as the program's
/// App.config sends them.
/// </summary>
public class 语音合成Fixture : 替身进程
{
    public 语音合成Fixture()
    {
        // Under the test host the settings must be read before System.Net reads its own section.
        Assert.NotNull(CSocket.服务器地址);
        var 端口 = 空闲端口();
        启动("python3", "语音合成.py", 端口);
        WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", 端口);
    }
}

public class 语音Tests : IClassFixture<语音合成Fixture>
{
    private readonly 语音合成Fixture 服务;

    public 语音Tests(语音合成Fixture 服务)
    {
        this.服务 = 服务;
    }

    [Fact]
    public void 合成_百度播报人_返回服务合成的WAV()
    {
        var 声音 = new 语音合成人类("度小宇", 50, 50, 50).合成("今天收款八元");
        Assert.Equal("RIFF", Encoding.ASCII.GetString(声音, 0, 4));
        Assert.True(服务.行数("per=2&tok=YOUR_BAIDU_ACCESS_TOKEN&tex=" + 功能函数.UrlEncode("今天收款八元")) > 0);
    }

    [Fact]
    public void 合成_词典外的名称_返回null()
    {
        Assert.Null(new 语音合成人类("无此播报人", 50, 50, 50).合成("你好"));
    }

    [Fact]
    public void 合成url_把0到100映射到服务的刻度并带播报人编号()
    {
        var url = new 百度语音合成().合成url("字", "106", 0, 75, 100);
        Assert.Contains("vol=15&aue=6&spd=0&pit=10&per=106&tok=", url);
        Assert.Contains("pit=5&", new 百度语音合成().合成url("字", "0", 50, 50, 50));
    }
}
