/*
 * Runs the archive window end to end and checks the archived files, the final progress text, and
 * that the shared Global image and flags survive a run.
 */
namespace PhotoOfTheDay.Tests
{
    using System.Drawing;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// Joining the program collection makes xUnit run these one at a time with the other classes
    /// that change Global.
    /// </summary>
    [Collection("program")]
    public class ArchiverTests
    {
        public ArchiverTests()
        {
            StandIn.ClearArchive();
        }

        private static string Run(int count)
        {
            using (Archiver archiver = new Archiver())
            {
                archiver.Show();
                StandIn.Field<NumericUpDown>(archiver, "PhotoCount").Value = count;
                StandIn.Click(archiver, "StartButton_Click");
                // Report uses Invoke, which waits for this thread, so messages must be pumped here
                // or the worker would block.
                while (Global.PhotoArchiver.IsAlive)
                    Application.DoEvents();
                Application.DoEvents();
                return StandIn.Field<Label>(archiver, "ProgressLabel").Text;
            }
        }

        [Fact]
        public void ArchivesNewestPhotosAndKeepsTheShownOne()
        {
            Bitmap shown = new Bitmap(2, 2);
            Global.CurrentImage = shown;
            Global.PhotoFound = true;
            Global.IsCopyrighted = true;

            Assert.Equal("Finished: 2 photos done", Run(2));
            Assert.True(StandIn.Archived("April 10, 2012 - Market in Fes"));
            Assert.True(StandIn.Archived("April 9, 2012 - Mountain Lake"));
            // Two photos were asked for, so the third page back is never reached.
            Assert.False(StandIn.Archived("April 7, 2012 - Coral Garden"));
            Assert.Same(shown, Global.CurrentImage);
            Assert.True(Global.PhotoFound);
            Assert.True(Global.IsCopyrighted);
        }

        [Fact]
        public void RunPastTheOldestPhotoStopsThere()
        {
            Assert.Equal("Finished: 5 photos done", Run(10));
            Assert.True(StandIn.Archived("April 6, 2012 - Lighthouse at Dawn_Dusk"));
            Assert.False(StandIn.Archived("April 8, 2012 - Desert Fox"));
        }
    }
}
