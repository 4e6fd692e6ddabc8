using System.Drawing;
using System.Drawing.Drawing2D;

namespace 收钱快报
{
    public static class 主题
    {
        public static Color 层颜色 = Color.WhiteSmoke;
        public static Color 边框颜色 = Color.Silver;
        public static Color 选择背景色 = Color.LightSkyBlue;
        public static Color 字体颜色 = Color.Black;
        public static Font 字体 = new Font(FontFamily.GenericSansSerif, 10.5f);
    }

    public static class GraphicsPathHelper
    {
        public enum RoundStyle
        {
            /// <summary>
            /// Only the top corners are rounded.
            /// </summary>
            Top,
        }

        /// <summary>
        /// A rectangle whose corners of the given style are rounded with this radius; correction
        /// takes one pixel off the width and height so the right and bottom edges stay visible.
        /// </summary>
        public static GraphicsPath CreatePath(Rectangle rect, int 半径, RoundStyle style, bool correction)
        {
            if (correction)
            {
                rect.Width--;
                rect.Height--;
            }
            var 直径 = System.Math.Max(1, System.Math.Min(半径 * 2, System.Math.Min(rect.Width, rect.Height)));
            var path = new GraphicsPath();
            path.AddArc(rect.X, rect.Y, 直径, 直径, 180, 90);
            path.AddArc(rect.Right - 直径, rect.Y, 直径, 直径, 270, 90);
            path.AddLine(rect.Right, rect.Bottom, rect.X, rect.Bottom);
            path.CloseFigure();
            return path;
        }
    }
}
