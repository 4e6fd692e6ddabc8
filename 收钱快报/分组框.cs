/*
 * Draws a group box with rounded top corners, a title band one font height tall and a line under
 * it. Hovering turns the border dark red and the title band the selection colour. Clicking a box
 * that lies fully inside its parent shows or hides its first child control. Clicking a box that is
 * partly cut off scrolls it into view through every scrollable ancestor instead. The minimum size
 * follows the caption measured in the parent's font, and 自动大小分组框 also sizes itself to its content.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace 收钱快报
{
    /// <summary>
    /// 组框
    /// </summary>
    public class 分组框 : GroupBox
    {
        public 分组框()
        {
            BackColor = 主题.层颜色;
            // This 80×30 floor holds only until the parent's font changes, when
            // OnParentFontChanged replaces it.
            MinimumSize = new Size(80, 30);
        }
        //=============================================================================== 

        /// <summary>
        /// 当父控件的字体发生变化时发生
        /// </summary>
        protected override void OnParentFontChanged(EventArgs e)
        {
            // The caption is measured in the parent's font with no wrapping limit. The width gets
            // 6 pixels of margin and the height is doubled, so a 50×17 caption gives a minimum of
            // 56×34.
            Size sz;
            using (Graphics g = Graphics.FromHwnd(Handle))
                sz = TextRenderer.MeasureText(g, Text, Parent.Font, new Size(int.MaxValue, int.MaxValue));
            sz.Width += 6;
            sz.Height *= 2;
            MinimumSize = sz;
            base.OnParentFontChanged(e);
        }

        private void 分组框_FontChanged(object sender, EventArgs e)
        {
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            鼠标在上 = true;
            this.Invalidate();
            base.OnMouseEnter(e);
        }
        /// <summary>
        /// Set on mouse enter and cleared on leave, each time with a repaint. OnPaint reads it to
        /// choose the hover colours.
        /// </summary>
        bool 鼠标在上 = false;

        //===============================================================================

        protected override void OnMouseLeave(EventArgs e)
        {
            this.Cursor = Cursors.Default;
            鼠标在上 = false;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        public bool IsControlFullyVisible(Control control)
        {
            // A control with no parent counts as not fully visible. Bounds are in the parent's
            // client coordinates, so a child scrolled partly out of view fails the containment
            // test.
            if (control.Parent == null) return false;
            Rectangle controlBounds = control.Bounds;
            return control.Parent.ClientRectangle.Contains(controlBounds);
        }

        protected override void OnClick(EventArgs e)
        {
            if (IsControlFullyVisible(this))
            {
                // Only the first control in the collection is toggled. A box that is cut off gets
                // scrolled instead and is not toggled.
                if (Controls.Count > 0)
                    Controls[0].Visible = !Controls[0].Visible;
            }
            else
            {
                Control cc = this;
                // Climbs every ancestor, asking each scrollable parent to bring the current
                // control into view, so nested scroll panels all move toward this box. The loop
                // stops after the topmost control, which has no parent.
                for (; ; )
                {
                    (cc.Parent as ScrollableControl)?.ScrollControlIntoView(cc);
                    cc = cc.Parent;
                    if (cc == null)
                        break;
                }
            }
            base.OnClick(e);
        }

        /// <summary>
        /// 绘制控件 
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;//防锯齿
            g.Clear(BackColor);

            //============================================备用
            var defheight = FontHeight;
            //===================================整个标题栏边框
            var myRect = new Rectangle();
            myRect.X = 0;
            myRect.Y = 0;
            // Width-1 and Height-1 keep the one-pixel pen stroke inside the client area.
            myRect.Width = this.Width - 1;
            myRect.Height = this.Height - 1;
            // The outline is rounded only at the top (RoundStyle.Top), with 12 passed to the
            // helper.
            using (GraphicsPath myPath = GraphicsPathHelper.CreatePath(myRect, 12, GraphicsPathHelper.RoundStyle.Top, false))
            {
                Color co = 主题.边框颜色;
                if (鼠标在上)
                    co = Color.DarkRed;
                using (Pen pen = new Pen(co))
                    g.DrawPath(pen, myPath);
            }

            //===================================标题栏背景
            myRect.X = 0;
            myRect.Y = 0;
            myRect.Width = this.Width - 1;
            // The title band is exactly FontHeight tall and is filled over the top part of the
            // outline.
            myRect.Height = defheight;
            using (GraphicsPath myPath2 = GraphicsPathHelper.CreatePath(myRect, 12, GraphicsPathHelper.RoundStyle.Top, false))
            {
                Color co = 主题.层颜色;
                if (鼠标在上)
                    co = 主题.选择背景色;
                using (SolidBrush brush = new SolidBrush(co))
                    g.FillPath(brush, myPath2);
            }
            //===================================标题栏文本
            myRect.Y = 3;
            using (SolidBrush brush = new SolidBrush(主题.字体颜色))
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                g.DrawString(
     Text,
     Font,
     brush,
     myRect,
     format);

            //===========================================标题栏和工作区连结线
            using (Pen pen = new Pen(主题.边框颜色))
                g.DrawLine(pen, 0, defheight, this.Width, defheight);

        }
    }

    public class 自动大小分组框 : 分组框
    {
        public 自动大小分组框()
        {
            this.AutoSize = true;
            // GrowAndShrink lets the box resize to its content in both directions, still bounded
            // below by MinimumSize.
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }
    }
}
