/*
 * Tests wallpaper setting and MainForm's wallpaper and start-up options against the shared stub
 * fixture, checking files, saved config and registry values under the current user.
 */
namespace PhotoOfTheDay.Tests
{
    using Microsoft.Win32;
    using PhotoOfTheDay.Types;
    using System.Drawing;
    using System.Windows.Forms;
    using Xunit;

    [Collection("program")]
    public class WallpaperTests
    {
        [Fact]
        public void SetWritesImageAndStyleAndHandsPathToDesktop()
        {
            // A 4×3 bitmap makes it easy to check that the saved file is this image.
            Wallpaper.Set(new Bitmap(4, 3), WallpaperStyle.Fit);
            using (Bitmap saved = new Bitmap(Global.WallpaperPath))
                Assert.Equal(new Size(4, 3), saved.Size);
            Assert.Equal(Global.WallpaperPath, Wallpaper.GetWallpaper());
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop"))
            {
                Assert.Equal("6", key.GetValue("WallpaperStyle"));
                Assert.Equal("0", key.GetValue("TileWallpaper"));
            }

            // Tile should write both registry values differently from Fit.
            Wallpaper.Set(new Bitmap(4, 3), WallpaperStyle.Tile);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop"))
            {
                Assert.Equal("0", key.GetValue("WallpaperStyle"));
                Assert.Equal("1", key.GetValue("TileWallpaper"));
            }
        }

        [Fact]
        public void SetWallpaperClickSetsPhotoLocksAndSaves()
        {
            // Global state is shared across the collection, so a fresh Config keeps earlier tests
            // from leaking in.
            Global.CurrentConfig = new Config();
            // The page is fetched through the stub proxy, so the photo name and the 800-pixel
            // width come from the stub's responses.
            Global.CurrentPhoto = Photo.Navigate(StandIn.Today, false);

            using (MainForm form = new MainForm())
            {
                StandIn.Click(form, "SetWallpaper_Click");
                Assert.True(StandIn.Field<CheckBox>(form, "SetLock").Checked);
            }
            // The config is read back from disk after the form is disposed, to check what the
            // click saved.
            Config saved = Config.Load(Global.ConfigPath);
            Assert.Equal("Market in Fes", saved.CurrentPhoto.PhotoName);
            Assert.True(saved.LockOn);
            Assert.Equal(Global.WallpaperPath, Wallpaper.GetWallpaper());
            using (Bitmap wallpaper = new Bitmap(Global.WallpaperPath))
                Assert.Equal(800, wallpaper.Width);
        }

        [Fact]
        public void RunOnStartUpWritesAndRemovesRunValue()
        {
            using (MainForm form = new MainForm())
            {
                CheckBox box = StandIn.Field<CheckBox>(form, "RunOnStartUp");
                // Setting Checked in code raises the box's change handler, just as a user click
                // would.
                box.Checked = true;
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(StandIn.RunKey))
                    Assert.Equal(Application.ExecutablePath + " /MINIMIZED", key.GetValue("PhotoOfTheDay"));
                box.Checked = false;
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(StandIn.RunKey))
                    Assert.Null(key.GetValue("PhotoOfTheDay"));
            }
        }
    }
}
