using System.Drawing;

namespace windows.Properties
{
    internal static class Resources
    {
        /// <summary>
        /// The window icon: a blank placeholder (the art is missing).
        /// </summary>
        internal static Icon favicon_201802230234064 =>
            new Icon(typeof(Resources).Assembly.GetManifestResourceStream("windows.Properties.Resources.favicon_201802230234064.ico"));
    }
}
