/*
 * Checks what Photo.Navigate returns and leaves in Global for a downloadable page, a protected
 * page and an offline run. Also checks that the main window's archive button names files from the
 * photo's date and title.
 */
namespace PhotoOfTheDay.Tests
{
    using PhotoOfTheDay.Types;
    using System;
    using Xunit;

    [Collection("program")]
    public class PhotoTests
    {
        public PhotoTests()
        {
            StandIn.ClearArchive();
        }

        [Fact]
        public void NewestPageGivesPhotoLinksWallpaperAndArchive()
        {
            // archive is true, so the downloadable photo is also written into the archive folder.
            Photo photo = Photo.Navigate(StandIn.Today, true);

            Assert.Equal("Market in Fes", photo.PhotoName);
            Assert.Equal(new DateTime(2012, 4, 10), photo.photoDate);
            Assert.Equal(StandIn.Today, photo.PhotoURL);
            Assert.Equal(StandIn.Today + "mountain-lake/", photo.PreviousLink);
            Assert.False(photo.NextAvailable);
            Assert.True(Global.PhotoFound);
            Assert.False(Global.IsCopyrighted);
            Assert.Equal(800, Global.CurrentImage.Width); // the wallpaper, not the image on the page
            Assert.True(StandIn.Archived("April 10, 2012 - Market in Fes"));
        }

        [Fact]
        public void ProtectedPhotoShowsPageImageAndIsNotArchived()
        {
            Photo photo = Photo.Navigate(StandIn.Today + "desert-fox/", true);

            Assert.Equal("Desert Fox", photo.PhotoName);
            Assert.Equal(StandIn.Today + "mountain-lake/", photo.NextLink);
            Assert.Equal(StandIn.Today + "coral-garden/", photo.PreviousLink);
            Assert.True(Global.PhotoFound);
            Assert.True(Global.IsCopyrighted);
            // It is 320 wide, against 800 for a downloaded wallpaper, which shows the image came
            // from the page.
            Assert.Equal(320, Global.CurrentImage.Width);
            Assert.False(StandIn.Archived("April 8, 2012 - Desert Fox"));
        }

        [Fact]
        public void UnreachablePageGivesNoPhoto()
        {
            // GetHTTPData yields an empty page, so no caption matches and Navigate returns before
            // touching the image.
            StandIn.Offline(() => Assert.Equal("", Photo.Navigate(StandIn.Today, true).PhotoName));
        }

        [Fact]
        public void AddToArchiveWritesTheCurrentPhoto()
        {
            using (MainForm form = new MainForm())
            {
                // It is loaded with archive false, so only the button click can write the file.
                Global.CurrentPhoto = Photo.Navigate(StandIn.Today + "coral-garden/", false);
                Assert.False(StandIn.Archived("April 7, 2012 - Coral Garden"));
                StandIn.Click(form, "AddToArchive_Click");
                Assert.True(StandIn.Archived("April 7, 2012 - Coral Garden"));

                // a title with a character that file names can't hold
                Global.CurrentPhoto = Photo.Navigate(StandIn.Today + "lighthouse-dawn/", false);
                StandIn.Click(form, "AddToArchive_Click");
                Assert.True(StandIn.Archived("April 6, 2012 - Lighthouse at Dawn_Dusk"));
            }
        }
    }
}
