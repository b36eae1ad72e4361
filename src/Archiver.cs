/*
 * Archives a chosen number of photos on a background thread, walking from the newest page back
 * through each photo's previous link. Start launches ArchiveThread unless a run is alive. The
 * thread reads the stop flag each round and sends progress through Report, which runs on the
 * window thread. Each page loads under Global.PhotoLock, and the shared image and flags are put
 * back afterwards.
 */
namespace PhotoOfTheDay
{
    using PhotoOfTheDay.Types;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public class Archiver : Form
    {
        private IContainer components = null;
        private Label CountLabel;
        private NumericUpDown PhotoCount;
        private Button StartButton;
        private Button StopButton;
        private ProgressBar Progress;
        private Label ProgressLabel;

        /// <summary>
        /// Set by Stop on the window thread and read by the worker before each photo, so a stop
        /// takes effect after the current page.
        /// </summary>
        private volatile bool stop;

        public Archiver()
        {
            this.InitializeComponent();
        }

        private void StartButton_Click(object sender, EventArgs e)
        {
            // A second Start during a run is ignored, because the thread is kept in
            // Global.PhotoArchiver.
            if (Global.PhotoArchiver != null && Global.PhotoArchiver.IsAlive)
                return;
            stop = false;
            Progress.Maximum = (int)PhotoCount.Value;
            Report(0, "Archiving...", true);
            Global.PhotoArchiver = new Thread(new ParameterizedThreadStart(this.ArchiveThread)); // downloading in background
            Global.PhotoArchiver.Start((int)PhotoCount.Value);
        }

        private void StopButton_Click(object sender, EventArgs e)
        {
            stop = true;
        }

        // archives the given number of photos, walking back from the photo of the day
        private void ArchiveThread(object obj)
        {
            int count = (int)obj;
            int done = 0;
            string link = "http://photography.nationalgeographic.com/photography/photo-of-the-day/";
            string result = null;

            while (done < count && !stop && link != "")
            {
                Photo photo;
                lock (Global.PhotoLock)
                {
                    // keep the photo that the main window shows and would set as wallpaper
                    Bitmap image = Global.CurrentImage;
                    bool found = Global.PhotoFound;
                    bool copyrighted = Global.IsCopyrighted;
                    // Navigate overwrites these three Global values with the archived page's image
                    // and flags, so they are restored before the lock is released.
                    photo = Photo.Navigate(link, true);
                    Global.CurrentImage = image;
                    Global.PhotoFound = found;
                    Global.IsCopyrighted = copyrighted;
                }
                if (photo.PhotoName == "")
                {
                    result = "The page can't be loaded: " + link;
                    break;
                }
                done++;
                // The oldest page has no previous link, so link becomes empty and the loop ends;
                // asking for 10 when 5 exist finishes with 5 done.
                link = photo.PreviousLink;
                Report(done, "Photo " + done + " of " + count + ": " + photo.PhotoName, true);
            }
            // ?? binds looser than +, so a load failure shows only its message, without the count.
            Report(done, result ?? (stop ? "Stopped" : "Finished") + ": " + done + " photos done", false);
        }

        private void Report(int done, string text, bool running)
        {
            this.Invoke(new Action(() =>
            {
                Progress.Value = done;
                ProgressLabel.Text = text;
                StartButton.Enabled = !running;
                StopButton.Enabled = running;
            }));
        }

        /// <summary>
        /// A user's close only hides the form, so it can be shown again while a run goes on.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.CountLabel = new Label();
            this.PhotoCount = new NumericUpDown();
            this.StartButton = new Button();
            this.StopButton = new Button();
            this.Progress = new ProgressBar();
            this.ProgressLabel = new Label();
            ((ISupportInitialize)(this.PhotoCount)).BeginInit();
            this.SuspendLayout();
            // CountLabel
            this.CountLabel.AutoSize = true;
            this.CountLabel.Location = new Point(12, 17);
            this.CountLabel.Name = "CountLabel";
            this.CountLabel.Size = new Size(190, 13);
            this.CountLabel.TabIndex = 0;
            this.CountLabel.Text = "Photos to archive, back from today's:";
            // PhotoCount
            this.PhotoCount.Location = new Point(220, 15);
            this.PhotoCount.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.PhotoCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.PhotoCount.Name = "PhotoCount";
            this.PhotoCount.Size = new Size(60, 20);
            this.PhotoCount.TabIndex = 1;
            this.PhotoCount.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // StartButton
            this.StartButton.Location = new Point(124, 45);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new Size(75, 25);
            this.StartButton.TabIndex = 2;
            this.StartButton.Text = "Start";
            this.StartButton.UseVisualStyleBackColor = true;
            this.StartButton.Click += new EventHandler(this.StartButton_Click);
            // StopButton
            this.StopButton.Enabled = false;
            this.StopButton.Location = new Point(205, 45);
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new Size(75, 25);
            this.StopButton.TabIndex = 3;
            this.StopButton.Text = "Stop";
            this.StopButton.UseVisualStyleBackColor = true;
            this.StopButton.Click += new EventHandler(this.StopButton_Click);
            // Progress
            this.Progress.Location = new Point(15, 82);
            this.Progress.Name = "Progress";
            this.Progress.Size = new Size(265, 20);
            this.Progress.TabIndex = 4;
            // ProgressLabel
            this.ProgressLabel.AutoEllipsis = true;
            this.ProgressLabel.Location = new Point(12, 110);
            this.ProgressLabel.Name = "ProgressLabel";
            this.ProgressLabel.Size = new Size(268, 30);
            this.ProgressLabel.TabIndex = 5;
            // Archiver
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(295, 150);
            this.Controls.Add(this.CountLabel);
            this.Controls.Add(this.PhotoCount);
            this.Controls.Add(this.StartButton);
            this.Controls.Add(this.StopButton);
            this.Controls.Add(this.Progress);
            this.Controls.Add(this.ProgressLabel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Archiver";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Advanced Archiving";
            ((ISupportInitialize)(this.PhotoCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
