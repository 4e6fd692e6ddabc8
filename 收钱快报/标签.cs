/*
 * Labels whose click copies their text to the clipboard and briefly shows 已复制 in its place. 圆角标签
 * adds nothing to 标签.
 */
using System;
using System.Windows.Forms;

namespace 收钱快报
{
    /// <summary>
    /// 标签
    /// </summary>
    public class 标签 : Label
    {
        public 标签()
        {
            IsAccessible = true;
            AutoSize = true;
            TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.Cursor = Cursors.IBeam;
        }

        protected override void OnClick(EventArgs e)
        {
            if (文本.is非空(Text))
            {
                string defText = Text;
                Clipboard.SetText(defText);
                // 已复制 shows for 500 via 功能函数.延时, and then the saved text is restored.
                Text = "已复制";
                功能函数.延时(500);
                Text = defText;
            }
            base.OnClick(e);
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so AutoSize, the cursor and
        /// IsAccessible are not set here.
        /// </summary>
        public 标签(string v)
        {
            Text = v;
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }
    }

    /// <summary>
    /// 圆角标签
    /// </summary>
    public class 圆角标签 : 标签
    {
        public 圆角标签()
        {
        }
    }
}
