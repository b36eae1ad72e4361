/*
 * Drives MainForm's private CheckerThread for a single round and checks what it saves, shows and
 * leaves in Global.
 */
namespace PhotoOfTheDay.Tests
{
    using PhotoOfTheDay.Types;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using Xunit;

    [Collection("program")]
    public class CheckerTests
    {
        // runs the main window's background check until it sleeps before the next one
        private static void CheckOnce()
        {
            using (MainForm form = new MainForm())
            {
                // CheckerThread is private, so it is bound to this form by name.
                Thread checker = new Thread((ThreadStart)Delegate.CreateDelegate(typeof(ThreadStart), form, "CheckerThread")) { IsBackground = true };
                checker.Start();
                // A set LastChecked and a sleeping thread mark a finished round; the thread is
                // then aborted before the next one.
                while (Global.CurrentConfig.LastChecked == default(DateTime) || (checker.ThreadState & ThreadState.WaitSleepJoin) == 0)
                    Thread.Sleep(10);
                checker.Abort();
            }
        }

        [Fact]
        public void NewPhotoOfTheDayBecomesWallpaperAndShownPhotoStays()
        {
            Global.CurrentConfig = new Config();
            Global.CurrentPhoto = Photo.Navigate(StandIn.Today + "desert-fox/", false);
            Bitmap shown = Global.CurrentImage;
            // Deleting the file first means any wallpaper found afterwards was written by the
            // check.
            File.Delete(Global.WallpaperPath);

            CheckOnce();
            Assert.Equal("Market in Fes", Config.Load(Global.ConfigPath).CurrentPhoto.PhotoName);
            using (Bitmap wallpaper = new Bitmap(Global.WallpaperPath))
                Assert.Equal(800, wallpaper.Width);
            Assert.Same(shown, Global.CurrentImage);
            Assert.True(Global.IsCopyrighted);
        }

        [Fact]
        public void OfflineCheckKeepsTheSavedPhoto()
        {
            Global.CurrentConfig = new Config();
            Global.CurrentConfig.CurrentPhoto = Photo.Navigate(StandIn.Today, false);

            StandIn.Offline(CheckOnce);
            Assert.Equal("Market in Fes", Global.CurrentConfig.CurrentPhoto.PhotoName);
        }
    }
}
