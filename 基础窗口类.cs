using System.Linq;
using System.Windows.Forms;

public class 基础窗口类 : Form
{
    /// <summary>
    /// Whether a dialog of this window is open, and that dialog.
    /// </summary>
    public bool isDialog;
    public Form 当前窗口;

    public void 激活窗口()
    {
        if (WindowState == FormWindowState.Minimized)
            WindowState = FormWindowState.Normal;
        Show();
        BringToFront();
        Activate();
    }

    public static void 延时(int 毫秒) => 收钱快报.功能函数.延时(毫秒);

    /// <summary>
    /// Whether another visible window of the program overlaps this one.
    /// </summary>
    public static bool 是否被遮挡(Form 窗口)
    {
        return Application.OpenForms.Cast<Form>().Any(f => f != 窗口 && f.Visible && f.Bounds.IntersectsWith(窗口.Bounds));
    }
}

/// <summary>
/// A label without a border.
/// </summary>
public class 无边标签 : Label
{
    public 无边标签()
    {
        BorderStyle = BorderStyle.None;
    }
}

/// <summary>
/// A panel that sizes to its content.
/// </summary>
public class 自动高度面板 : Panel
{
    public 自动高度面板()
    {
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
    }
}

namespace 收钱快报
{
    public class 按钮 : Button
    {
    }
}
