/*
 * Drives 收钱快报窗口类 and the custom controls without user input: protected handlers are invoked by
 * reflection through 调, and the private static idle queue 空闲时事情s is read by reflection and run by
 * calling 空闲. Each test starts and ends with an empty queue, so work one test left behind cannot
 * run in another, and shown windows are disposed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using 收钱快报;

public class 窗口Tests : IDisposable
{
    private readonly List<string> 记录 = new List<string>();
    private readonly List<Form> 窗口s = new List<Form>();

    /// <summary>
    /// Reads the static list afresh on each use.
    /// </summary>
    private static List<Action> 队列 =>
        (List<Action>)typeof(收钱快报窗口类).GetField("空闲时事情s", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

    private static void 排空()
    {
        while (队列.Count > 0) 收钱快报窗口类.空闲(null, EventArgs.Empty);
    }

    private static void 调(Control c, string 方法, EventArgs e) =>
        c.GetType().GetMethod(方法, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });

    private T 显示<T>(T 窗口, Rectangle 位置) where T : Form
    {
        // Manual start position makes the given Bounds take effect; DoEvents processes the show
        // messages before returning.
        窗口.StartPosition = FormStartPosition.Manual;
        窗口.Bounds = 位置;
        窗口s.Add(窗口);
        窗口.Show();
        Application.DoEvents();
        return 窗口;
    }

    public 窗口Tests() => 排空();

    public void Dispose()
    {
        排空();
        foreach (var f in 窗口s) f.Dispose();
        Application.DoEvents();
    }

    private void 甲() => 记录.Add("甲");
    /// <summary>
    /// Throws so the test can check a failing item is swallowed and the queue goes on.
    /// </summary>
    private void 乙() { 记录.Add("乙"); throw new InvalidOperationException(); }

    [Fact]
    public void 空闲队列_每次一件_重复替换原位_插入到头_失败被吞()
    {
        Assert.True(收钱快报窗口类.添加唯一空闲执行(甲));
        Assert.True(收钱快报窗口类.添加唯一空闲执行(乙));
        // 甲 is already queued, so adding it again returns false and it keeps its place ahead of 乙.
        Assert.False(收钱快报窗口类.添加唯一空闲执行(甲));
        收钱快报窗口类.插入空闲执行(() => 记录.Add("丙"));
        // 插入空闲执行 put 丙 at the head, and one 空闲 call runs only that item.
        收钱快报窗口类.空闲(null, EventArgs.Empty);
        Assert.Equal(new[] { "丙" }, 记录);
        排空();
        // 乙's exception does not escape the drain.
        Assert.Equal(new[] { "丙", "甲", "乙" }, 记录);
    }

    [Fact]
    public void 检查遮挡_激活后重叠置顶_分开不置顶()
    {
        var 窗口 = 显示(new 收钱快报窗口类(), new Rectangle(0, 0, 300, 200));
        // The second window starts at (100, 100) inside the first's 300 by 200 area, so they
        // overlap.
        var 另一个 = 显示(new Form(), new Rectangle(100, 100, 300, 200));
        窗口.激活窗口();
        // Draining runs whatever 激活窗口 queued before TopMost is read.
        排空();
        Assert.True(窗口.TopMost);

        窗口.TopMost = false;
        // At (600, 600) the other window lies beyond (300, 200), so nothing overlaps and TopMost
        // stays off.
        另一个.Location = new Point(600, 600);
        窗口.激活窗口();
        排空();
        Assert.False(窗口.TopMost);
    }

    [Fact]
    public void 双击绑定的子控件_切换最大化与正常()
    {
        var 窗口 = new 收钱快报窗口类();
        var 子 = new 标签 { Text = "甲" };
        窗口.Controls.Add(子);
        // Without a window manager Mono reads WindowState back from X as Normal once the window
        // exists, so the handlers are bound as on show but the window is not shown.
        调(窗口, "OnShown", EventArgs.Empty);
        // Left button, two clicks, at (5, 5).
        var e = new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0);
        调(子, "OnMouseDoubleClick", e);
        Assert.Equal(FormWindowState.Maximized, 窗口.WindowState);
        调(子, "OnMouseDoubleClick", e);
        Assert.Equal(FormWindowState.Normal, 窗口.WindowState);
    }

    [Fact]
    public void 设置默认字体_替换主题大小_粗体保持粗体_跳过按钮()
    {
        var 根 = new Panel { Font = 主题.字体 };
        var 粗 = new Label { Font = new Font(主题.字体, FontStyle.Bold) };
        // Its 20-point size differs from the theme size, so it keeps that size.
        var 大 = new Label { Font = new Font(主题.字体.FontFamily, 20) };
        var 按钮 = new 按钮 { Font = 主题.字体 };
        var 按钮内 = new Label { Font = 主题.字体 };
        按钮.Controls.Add(按钮内);
        根.Controls.AddRange(new Control[] { 粗, 大, 按钮 });
        var 字体 = new Font(FontFamily.GenericSerif, 12);
        var 粗体 = new Font(FontFamily.GenericSerif, 12, FontStyle.Bold);

        // Expected: theme-font controls take 字体, bold ones take 粗体, other sizes stay, and a 按钮
        // with its children is left alone.
        收钱快报窗口类.设置默认字体(根, 字体, 粗体);

        Assert.Same(字体, 根.Font);
        Assert.Same(粗体, 粗.Font);
        Assert.Equal(20, 大.Font.Size);
        Assert.Same(主题.字体, 按钮.Font);
        Assert.Same(主题.字体, 按钮内.Font);
    }

    [Fact]
    public void 标签_单击复制并显示已复制后恢复_空标签不复制()
    {
        var 标签 = new 标签 { Text = "收款100元" };
        // Records every text change to check the label shows 已复制 and then its own text again.
        标签.TextChanged += (o, e) => 记录.Add(标签.Text);
        调(标签, "OnClick", EventArgs.Empty);
        Assert.Equal("收款100元", Clipboard.GetText());
        Assert.Equal(new[] { "已复制", "收款100元" }, 记录);

        Clipboard.SetText("旧");
        // An empty label must leave the clipboard unchanged.
        调(new 标签(), "OnClick", EventArgs.Empty);
        Assert.Equal("旧", Clipboard.GetText());
    }

    [Fact]
    public void 分组框_完全可见时单击切换第一个子控件()
    {
        var 窗口 = new Form();
        // Docked to fill a shown 300 by 200 form, so the group box is fully visible.
        var 框 = new 分组框 { Text = "收银台", Dock = DockStyle.Fill };
        var 子 = new Panel { Dock = DockStyle.Fill };
        框.Controls.Add(子);
        窗口.Controls.Add(框);
        显示(窗口, new Rectangle(0, 0, 300, 200));
        调(框, "OnClick", EventArgs.Empty);
        Assert.False(子.Visible);
        调(框, "OnClick", EventArgs.Empty);
        Assert.True(子.Visible);
    }

    [Fact]
    public void AssemblyResolve_按简单名称从程序目录加载_未知名称为null()
    {
        // The requested version differs from the one on disk; resolution goes by the simple name,
        // and an unknown name gives null.
        var 程序集 = 启动.CurrentDomain_AssemblyResolve(null, new ResolveEventArgs("xunit.assert, Version=9.9.9.9"));
        Assert.Equal("xunit.assert", 程序集.GetName().Name);
        Assert.Null(启动.CurrentDomain_AssemblyResolve(null, new ResolveEventArgs("未知程序集, Version=9.9.9.9")));
    }
}
