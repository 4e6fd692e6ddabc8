/*
 * Serves as a base form for the app's windows. It builds an owner-drawn tooltip whose font follows
 * the form's font at 80% size. On first show it wires mouse-down and double-click on most child
 * controls, so the window can be dragged, maximized or restored from its content. It also keeps a
 * static list of actions that 空闲 runs one per call, with a variant that replaces a queued action
 * having the same method and target. Activation, deactivation and one raw window message queue a
 * check on that list that sets TopMost when the window is covered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public class 收钱快报窗口类 : 基础窗口类
{
    public ToolTip toolTip;
    public 收钱快报窗口类()
    {
        {
            this.SuspendLayout();
            var container = new Container();
            this.toolTip = new ToolTip(container);
            this.toolTip.InitialDelay = 500;


            /* 随窗体字体变化而变化的tooltip 
             * 
             * because the built-in ToolTip control provides such, a limited customization, so in order to tweak its look and feel you resort to owner-drawing.
             * 
             * http://stackoverflow.com/questions/8856055/change-font-and-review-the-size-of-ttm-getdelaytime-tooltip 
             * 
             */
            toolTip.BackColor = Color.LightYellow;
            toolTip.ForeColor = Color.CadetBlue;
            toolTip.OwnerDraw = true;
            // The tooltip font is 0.8 of the form font, so a 12pt form gives 9.6pt; the
            // FontChanged handler disposes and rebuilds it, which also covers the theme font
            // assigned below.
            Font 提示字体 = new Font(this.Font.FontFamily, this.Font.Size * 0.8f);
            this.FontChanged += (o, e) =>
            {
                提示字体.Dispose();
                提示字体 = new Font(this.Font.FontFamily, this.Font.Size * 0.8f);
            };

            toolTip.Draw += (o, e) =>
            {
                e.DrawBackground();
                e.DrawBorder();
                TextRenderer.DrawText(e.Graphics, e.ToolTipText, 提示字体, new Point(2, 2), Color.Black);
            };
            toolTip.Popup += (sender, e) =>
            {
                var size = TextRenderer.MeasureText(toolTip.GetToolTip(e.AssociatedControl), 提示字体);
                // Six pixels of extra width and height allow for the text being drawn at (2,2)
                // inside the border.
                size.Width += 6;
                size.Height += 6;
                e.ToolTipSize = Size.Ceiling(size);
            };

        }

        Icon = windows.Properties.Resources.favicon_201802230234064;
        this.Font = 收钱快报.主题.字体;
        this.ResumeLayout();
    }

    protected override void OnShown(EventArgs e)
    {


        foreach (Control child in Controls)
        {
            // Only direct children are passed here; 绑定窗口控制功能 recurses into deeper levels itself.
            绑定窗口控制功能(child);
        }

        base.OnShown(e);
    }


    /// <summary>
    /// A control's font is replaced only when its size equals the theme font size, so controls
    /// sized differently keep theirs; bold ones get 粗体. Subtrees under 收钱快报.按钮 are skipped
    /// entirely.
    /// </summary>
    public static void 设置默认字体(Control control, Font font, Font 粗体)
    {
        if (收钱快报.主题.字体.Size == control.Font.Size)
        {
            if (control.Font.Style == FontStyle.Bold)
                control.Font = 粗体;
            else
                control.Font = font;
        }

        foreach (Control child in control.Controls)
        {
            if (child is 收钱快报.按钮) continue;
            设置默认字体(child, font, 粗体);
        }
    }

    public void 绑定窗口控制功能(Control control)
    {
        // UserControl and 自动高度面板 are skipped along with all their children.
        if (control is UserControl || control is 自动高度面板) return;

        // TabControl, Panel and PictureBox get no handlers and are not descended into, unless the
        // control is a 无边标签; every other control is wired and its children recursed.
        if (!(control is TabControl || control is Panel || control is PictureBox) || control is 无边标签)
        {
            control.MouseDown += OnMouseDown;
            control.MouseDoubleClick += OnDoubleClick;
            foreach (Control child in control.Controls)
            {
                绑定窗口控制功能(child);
            }
        }
    }

    public const int WM_SYSCOMMAND = 0x0112;
    public const int SC_MOVE = 0xF010;
    [DllImport("user32.dll")]
    public static extern bool ReleaseCapture();
    [DllImport("user32.dll")]
    public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

    /// <summary>
    /// Only a single left-button press starts a window drag; any exception, such as o not being a
    /// Control, is swallowed.
    /// </summary>
    private static void OnMouseDown(object o, MouseEventArgs e)
    {

        try
        {
            var control = o as Control;

            var 单击 = e.Clicks == 1;

            if (单击)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    ReleaseCapture();
                    // ReleaseCapture frees the mouse from the pressed control, then SC_MOVE + HTCAPTION
                    // lets the system drag the top-level window as though its caption were held.
                    SendMessage(control.TopLevelControl.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
                }
            }
        }
        catch (Exception) { }
    }
    const int HTCAPTION = 2;

    /// <summary>
    /// Toggles Normal and Maximized; a minimized window or a top level that is not a Form is left
    /// unchanged.
    /// </summary>
    private static void OnDoubleClick(object o, EventArgs e)
    {
        var control = o as Control;
        var form = control.TopLevelControl as Form;
        if (form != null)
        {
            if (form.WindowState == FormWindowState.Normal)
            {
                form.WindowState = FormWindowState.Maximized;
            }
            else if (form.WindowState == FormWindowState.Maximized)
            {
                form.WindowState = FormWindowState.Normal;
            }
        }
    }

    public static void 插入空闲执行(Action a)
    {
        空闲时事情s.Insert(0, a);
    }

    private static List<Action> 空闲时事情s = new System.Collections.Generic.List<Action>();

    /// <summary>
    /// If a queued action has the same method and target, it is overwritten in place and keeps its
    /// queue position, returning false; otherwise it is appended and true is returned.
    /// </summary>
    public static bool 添加唯一空闲执行(Action a)
    {
        if (空闲时事情s.Count > 0)
        {
            lock (空闲时事情s)
            {
                var 位置 = 空闲时事情s.FindIndex(已有 => 已有.Method == a.Method && 已有.Target == a.Target);

                if (位置 >= 0)
                {
                    空闲时事情s[位置] = a;
                    return false;
                }
            }
        }

        lock (空闲时事情s)
        {
            空闲时事情s.Add(a);
        }

        return true;
    }

    /// <summary>
    /// Each call takes the head action, removes it, then runs it, so at most one action runs per
    /// call and an empty list does nothing.
    /// </summary>
    public static void 空闲(object sender, EventArgs e)
    {
        if (空闲时事情s.Count == 0) return;
        var a = 空闲时事情s[0];
        //去掉队头元素。从队尾添加事情。
        lock (空闲时事情s)
        {
            空闲时事情s.RemoveAt(0);
        }

        try
        {
            a();
        }
        catch (Exception) { }//执行该事情时不影响主流程。
    }

    [DesignOnly(true)]
    public new Icon Icon { get => base.Icon; set => base.Icon = value; }


    /// <summary>
    /// Set true by 检查遮挡 and false on deactivation; a pending occlusion check gives up when it is
    /// false.
    /// </summary>
    public bool IsActive = false;
    [DesignOnly(true)]
    public new void 激活窗口()
    {
        base.激活窗口();
        检查遮挡();
    }
    protected override void OnActivated(EventArgs e)
    {
        base.OnActivated(e);

        // While a dialog is still open with no result, focus goes back to 当前窗口 and no occlusion
        // check is queued.
        if (isDialog&&当前窗口.DialogResult== DialogResult.None)
        {
            当前窗口.Focus();
        }
        else 检查遮挡();

    }
    /// <summary>
    /// Queues at most one pending check per window. After 延时(150) it sets TopMost to 设置_置顶 OR
    /// covered, unless the form was disposed or deactivated in the meantime.
    /// </summary>
    private void 检查遮挡()
    {
        IsActive = true;
        if (TopMost || isDialog || !Visible) return;

        添加唯一空闲执行(() =>
        {
            try
            {
                延时(150);
                if (IsDisposed || !IsActive) return;

                //给遮挡的检查动作致设置置顶的机会
                this.TopMost = 设置_置顶 | 基础窗口类.是否被遮挡(this);
            }
            catch (InvalidOperationException) { }
        });
    }

    public bool 设置_置顶 { get; set; }

    /// <summary>
    /// On deactivation TopMost falls back to the user setting, except for dialogs or when the owner
    /// is itself topmost.
    /// </summary>
    protected override void OnDeactivate(EventArgs e)
    {
        base.OnDeactivate(e);
        IsActive = false;
        if (Owner!=null&&Owner.TopMost) return;
        if (isDialog) return;

        TopMost = 设置_置顶;
    }

    protected override void WndProc(ref Message m)
    {
        switch (m.Msg)
        {

            // This message queues the same occlusion check as activation; every message still
            // reaches base.WndProc.
            case 0xA1:
                检查遮挡();
                break;
            default:break;
        }

        base.WndProc(ref m);
    }
}
