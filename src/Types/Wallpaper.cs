/*
 * Sets the desktop wallpaper through the registry and SystemParametersInfo. Set writes the image
 * to Global.WallpaperPath under a lock and then shows it. SetOwner shows that same file again with
 * the configured style, and GetWallpaper reads the current file back.
 */
namespace PhotoOfTheDay.Types
{
    using Microsoft.Win32;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Text;

    // the ways windows lays the wallpaper on the desktop
    public enum WallpaperStyle
    {
        /// <summary>
        /// The order matters: Show indexes its registry values by these positions.
        /// </summary>
        Tile,
        Center,
        Stretch,
        Fit,
        Fill
    }

    public static class Wallpaper
    {
        private const int SPI_SETDESKWALLPAPER = 0x14;
        private const int SPI_GETDESKWALLPAPER = 0x73;
        private const int SPIF_UPDATEINIFILE = 0x01;
        private const int SPIF_SENDWININICHANGE = 0x02;

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool SystemParametersInfo(int uiAction, int uiParam, string pvParam, int fWinIni);

        /// <summary>
        /// Overload for reading, where the call writes the path into the buffer.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool SystemParametersInfo(int uiAction, int uiParam, StringBuilder pvParam, int fWinIni);

        private static readonly object writing = new object();

        public static void Set(Image image, WallpaperStyle style)
        {
            lock (writing) // the window and the background check both set the wallpaper
            {
                image.Save(Global.WallpaperPath, ImageFormat.Bmp);
                Show(Global.WallpaperPath, style);
            }
        }

        // the file the desktop shows now
        public static string GetWallpaper()
        {
            StringBuilder path = new StringBuilder(260);
            // Passing Capacity tells the call how many characters it may write.
            SystemParametersInfo(SPI_GETDESKWALLPAPER, path.Capacity, path, 0);
            return path.ToString();
        }

        // lets the desktop show the wallpaper of PoD changer
        public static void SetOwner()
        {
            Show(Global.WallpaperPath, Global.CurrentConfig.Style);
        }

        private static void Show(string path, WallpaperStyle style)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Control Panel\\Desktop"))
            {
                // Indexed by style, so Fit, at position 3, writes "6"; Tile and Center both write
                // "0" and differ only in TileWallpaper.
                string[] values = { "0", "0", "2", "6", "10" };
                key.SetValue("WallpaperStyle", values[(int)style]);
                key.SetValue("TileWallpaper", style == WallpaperStyle.Tile ? "1" : "0");
            }
            // The flags store the change in the user profile and announce it to running windows,
            // after the style values have been written.
            SystemParametersInfo(SPI_SETDESKWALLPAPER, 0, path, SPIF_UPDATEINIFILE | SPIF_SENDWININICHANGE);
        }
    }
}
