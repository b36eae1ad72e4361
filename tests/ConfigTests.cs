/*
 * Checks that Config survives a save and load through XML, and that a missing file yields the
 * defaults.
 */
namespace PhotoOfTheDay.Tests
{
    using PhotoOfTheDay.Types;
    using System;
    using System.IO;
    using Xunit;

    public class ConfigTests
    {
        [Fact]
        public void SavedSettingsLoadBack()
        {
            string path = Path.GetTempFileName();
            Config config = new Config { LockOn = true, ArchieveOn = true, Style = WallpaperStyle.Tile };
            config.CurrentPhoto.PhotoName = "Market in Fes";
            config.CurrentPhoto.photoDate = new DateTime(2012, 4, 10);
            // Only PreviousLink is set, so after the round trip PreviousAvailable is true and
            // NextAvailable is false, with the link left empty.
            config.CurrentPhoto.PreviousLink = StandIn.Today + "mountain-lake/";
            config.Save(path);

            Config loaded = Config.Load(path);
            Assert.Equal("Market in Fes", loaded.CurrentPhoto.PhotoName);
            Assert.Equal(new DateTime(2012, 4, 10), loaded.CurrentPhoto.photoDate);
            Assert.True(loaded.CurrentPhoto.PreviousAvailable);
            Assert.False(loaded.CurrentPhoto.NextAvailable);
            Assert.True(loaded.LockOn);
            Assert.True(loaded.ArchieveOn);
            Assert.Equal(WallpaperStyle.Tile, loaded.Style);
        }

        [Fact]
        public void MissingFileGivesDefaults()
        {
            // A fresh Guid name makes sure no file exists, so Load takes the File.Exists branch
            // and returns new Config().
            Config config = Config.Load(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"));
            // These defaults come from the field initializers: empty strings and false flags.
            Assert.Equal("", config.CurrentPhoto.PhotoName);
            Assert.Equal("", config.CurrentPhoto.PhotoURL);
            Assert.False(config.CurrentPhoto.PreviousAvailable);
            Assert.False(config.LockOn);
            Assert.False(config.ArchieveOn);
        }
    }
}
