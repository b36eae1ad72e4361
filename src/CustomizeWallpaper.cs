/*
 * Lets the user pick how the wallpaper is laid out: the box opens on the saved style, and OK
 * stores the choice, saves the settings and shows the wallpaper again with it.
 */
namespace PhotoOfTheDay
{
    using PhotoOfTheDay.Types;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class CustomizeWallpaper : Form
    {
        private IContainer components = null;
        private Label StyleLabel;
        private ComboBox StyleBox;
        private Button OkButton;
        private Button CancelDialogButton;

        public CustomizeWallpaper()
        {
            this.InitializeComponent();
            this.StyleBox.SelectedItem = Global.CurrentConfig.Style;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // The cast relies on the box holding the WallpaperStyle values that
            // InitializeComponent adds.
            Global.CurrentConfig.Style = (WallpaperStyle)this.StyleBox.SelectedItem;
            Global.CurrentConfig.Save(Global.ConfigPath);
            Wallpaper.SetOwner(); // show the wallpaper again with the new style
            // Cancel instead closes through its DialogResult and leaves the settings untouched.
            this.Close();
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
            this.StyleLabel = new Label();
            this.StyleBox = new ComboBox();
            this.OkButton = new Button();
            this.CancelDialogButton = new Button();
            this.SuspendLayout();
            // StyleLabel
            this.StyleLabel.AutoSize = true;
            this.StyleLabel.Location = new Point(12, 15);
            this.StyleLabel.Name = "StyleLabel";
            this.StyleLabel.Size = new Size(160, 13);
            this.StyleLabel.TabIndex = 0;
            this.StyleLabel.Text = "How the wallpaper is laid on the desktop:";
            // StyleBox
            this.StyleBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.StyleBox.Items.AddRange(new object[] {
            WallpaperStyle.Tile,
            WallpaperStyle.Center,
            WallpaperStyle.Stretch,
            WallpaperStyle.Fit,
            WallpaperStyle.Fill});
            this.StyleBox.Location = new Point(15, 35);
            this.StyleBox.Name = "StyleBox";
            this.StyleBox.Size = new Size(230, 21);
            this.StyleBox.TabIndex = 1;
            // OkButton
            this.OkButton.Location = new Point(89, 70);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new Size(75, 25);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new EventHandler(this.OkButton_Click);
            // CancelDialogButton
            this.CancelDialogButton.DialogResult = DialogResult.Cancel;
            this.CancelDialogButton.Location = new Point(170, 70);
            this.CancelDialogButton.Name = "CancelDialogButton";
            this.CancelDialogButton.Size = new Size(75, 25);
            this.CancelDialogButton.TabIndex = 3;
            this.CancelDialogButton.Text = "Cancel";
            this.CancelDialogButton.UseVisualStyleBackColor = true;
            // CustomizeWallpaper
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.CancelDialogButton;
            this.ClientSize = new Size(260, 107);
            this.Controls.Add(this.StyleLabel);
            this.Controls.Add(this.StyleBox);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CancelDialogButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizeWallpaper";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Customize Wallpaper";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
