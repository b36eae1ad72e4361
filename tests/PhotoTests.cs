namespace PhotoOfTheDay.Tests
{
    using PhotoOfTheDay.Types;
    using System;
    using System.Net;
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
            Assert.Equal(320, Global.CurrentImage.Width);
            Assert.False(StandIn.Archived("April 8, 2012 - Desert Fox"));
        }

        [Fact]
        public void UnreachablePageGivesNoPhoto()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + StandIn.FreePort());
            try
            {
                Assert.Equal("", Photo.Navigate(StandIn.Today, true).PhotoName);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        [Fact]
        public void AddToArchiveWritesTheCurrentPhoto()
        {
            Global.CurrentPhoto = Photo.Navigate(StandIn.Today + "coral-garden/", false);
            Assert.False(StandIn.Archived("April 7, 2012 - Coral Garden"));

            using (MainForm form = new MainForm())
                StandIn.Click(form, "AddToArchive_Click");
            Assert.True(StandIn.Archived("April 7, 2012 - Coral Garden"));
        }
    }
}
