/*
 * A fixed About dialog: the constructor builds the controls, then fills the version label from the
 * assembly version and the build date that Global.RetrieveLinkerTimestamp reads from the
 * executable.
 */
namespace PhotoOfTheDay
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class AboutPodChanger : Form
    {
        private IContainer components = null;
        private Label TitleLabel;
        private Label VersionLabel;
        private Label DescriptionLabel;
        private Button OkButton;

        public AboutPodChanger()
        {
            this.InitializeComponent();
            // Set after InitializeComponent, which creates the label and leaves its text empty.
            this.VersionLabel.Text = "Version " + this.GetType().Assembly.GetName().Version + ", built " + Global.RetrieveLinkerTimestamp().ToLongDateString();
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
            this.TitleLabel = new Label();
            this.VersionLabel = new Label();
            this.DescriptionLabel = new Label();
            this.OkButton = new Button();
            this.SuspendLayout();
            // TitleLabel
            this.TitleLabel.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.Location = new Point(12, 12);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new Size(320, 20);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "Photo of the Day - Wallpaper Changer";
            // VersionLabel
            this.VersionLabel.Location = new Point(12, 40);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.Size = new Size(320, 16);
            this.VersionLabel.TabIndex = 1;
            // DescriptionLabel
            this.DescriptionLabel.Location = new Point(12, 64);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new Size(320, 32);
            this.DescriptionLabel.TabIndex = 2;
            this.DescriptionLabel.Text = "Sets the photo of the day as your desktop wallpaper and keeps an archive of the photos.";
            // OkButton
            this.OkButton.DialogResult = DialogResult.OK;
            this.OkButton.Location = new Point(257, 104);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new Size(75, 25);
            this.OkButton.TabIndex = 3;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            // AboutPodChanger
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(344, 141);
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.VersionLabel);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.OkButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutPodChanger";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About the Project";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
