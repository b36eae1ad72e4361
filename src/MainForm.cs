/*
 * Keeps the desktop wallpaper set to a daily photo fetched from a web page, and shows that photo
 * in a window that hides to the tray. On load the form reads the configuration. A background
 * thread then checks once for a software update, and after that fetches the page every 15 minutes,
 * changing the wallpaper when a newer photo is found and the lock is off. User actions such as
 * Previous, Next and Photo of the Day start a separate navigation thread. Both threads serialize
 * on Global.PhotoLock and hand UI work back through Invoke. State is shared through the static
 * Global class: the shown photo and image, the configuration saved after each change, and the
 * thread handles that ExitApp aborts before the program ends.
 */
namespace PhotoOfTheDay
{
    using Microsoft.Win32;
    using PhotoOfTheDay.Types;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Main window. Its checkboxes mirror Global.CurrentConfig and the Run registry value, and each
    /// CheckedChanged handler returns early when the box already matches, so UpdateUI can set them
    /// without writing anything back.
    /// </summary>
    public class MainForm : Form
    {
        private IContainer components;
        /// <summary>
        /// Preview box. InProgress and UpdateUI swap its Image, SizeMode and BackgroundImage
        /// between the loading state and the loaded photo.
        /// </summary>
        private PictureBox PhotoOfTheDay;
        private Button SetWallpaper;
        private Button LoadPhotoOfTheDay;
        private StatusStrip statusStrip;
        private CheckBox SetLock;
        private CheckBox SetArchive;
        private Label NameOfThePhoto;
        private ToolStripStatusLabel DateTag;
        private LinkLabel NextButton;
        private LinkLabel PreviousButton;
        private Button AddToArchive;
        private NotifyIcon NotificationIcon;
        private ContextMenuStrip NotifyMenu;
        private ToolStripMenuItem ExitButton;
        private ToolStripMenuItem OpenButton;
        private ToolStripSeparator sep1;
        private Button LoadCurrent;
        private LinkLabel NALink;
        private Button OpenArchive;
        private CheckBox RunOnStartUp;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private MenuStrip MainMenu;
        private GroupBox ConfigGroup;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToTrayToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem archiveToolStripMenuItem;
        private ToolStripMenuItem addToArchiveToolStripMenuItem;
        private ToolStripMenuItem openArchiveToolStripMenuItem;
        private ToolStripMenuItem advancedArchivingOptionsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem donateToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem aboutTheProjectToolStripMenuItem;
        private Label NvLabel;
        private LinkLabel NvLink;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem userGuideToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private PictureBox ObvevikLink;
        private PictureBox FacebookLink;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem customizeWallpaperToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem preferenceToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem currentWallpaperToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem photoOfTheDayToolStripMenuItem;

        /// <summary>
        /// Parameterless delegate used by the worker threads to call UpdateUI or UpdateSoftware on
        /// the UI thread through Invoke.
        /// </summary>
        private delegate void UpdateInvoker();

        public MainForm()
        {
            this.InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // LoadConfig must run before the checker starts, because the thread reads
            // Global.CurrentConfig and Global.UpdateCheckerURL, which LoadConfig fills in.
            this.LoadConfig();

            Global.Worker = new Thread(new ThreadStart(this.CheckerThread));
            Global.Worker.IsBackground = true; // the endless check ends with the program
            Global.Worker.Start();
 
            if (Global.IsAuto)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Hide();
            }
        }

        private void LoadConfig()
        {
            #region Installation setting
            // Setup new configuration file path
            string path = Application.ExecutablePath;
            // Keeps the folder with its trailing backslash, e.g. C:\Apps\PoD\pod.exe gives
            // C:\Apps\PoD\, so the three names below become files beside the executable. A second
            // call would prefix them again, and only MainForm_Load calls this.
            path = path.Substring(0, path.LastIndexOf("\\") + 1);
            Global.ConfigPath = path + Global.ConfigPath;
            Global.UpdatePath = path + Global.UpdatePath;
            Global.UserGuidePath = path + Global.UserGuidePath;
            // Update the update checker URL for automatic software upgrade
            Global.UpdateCheckerURL += Global.RetrieveLinkerTimestamp().Ticks;

            // prompt user to enable auto-startup for first time run
            if (!File.Exists(Global.ConfigPath))
            {
                // A missing config file marks the first run. Checking the box fires
                // RunOnStartUp_CheckedChanged, which writes the Run registry value at once.
                DialogResult d = MessageBox.Show("Would you like PoD to update your wallpaper on windows start up?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (d == DialogResult.Yes)
                    RunOnStartUp.Checked = true;
            }
            #endregion

            #region Wallpaper location setting
            // Setup wallpaper image location
            string wallloc = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            // The same Pictures subfolder holds both the wallpaper bitmap and the archive files
            // written by AddToArchive_Click.
            wallloc = Path.Combine(wallloc, "Photo of the Day");
            // Folder check
            if (!Directory.Exists(wallloc))
                Directory.CreateDirectory(wallloc);
            // Setup wallpaper image location 
            Global.WallpaperPath = Path.Combine(wallloc, "Wallpaper.bmp");
            #endregion

            #region initializing setting and loading configuration
            // Load the settings and intialize varibales
            Global.CurrentConfig = Config.Load(Global.ConfigPath);

            // Create current photo crediantial and if file exist load it to the local variable
            Global.CurrentPhoto = Global.CurrentConfig.CurrentPhoto;
            // An empty name means no photo was ever stored. Both the name and the bitmap file are
            // needed before the image counts as found.
            if (Global.CurrentPhoto.PhotoName != "" && File.Exists(Global.WallpaperPath))
            {
                Global.PhotoFound = true;
                MemoryStream ms = new MemoryStream(File.ReadAllBytes(Global.WallpaperPath)); // the bitmap reads its stream as long as it lives
                Global.CurrentImage = (Bitmap)Bitmap.FromStream(ms);
            }

            // check for wallpaper owner and prompt user to enable pod as a current wallpaper
            if (Wallpaper.GetWallpaper() != Global.WallpaperPath)
            {
                // Wallpaper.GetWallpaper is compared with the exact path of our bitmap, so any
                // other wallpaper file triggers the prompt.
                DialogResult d = MessageBox.Show("Your desktop wallpaper is not managed by PoD changer. Do you want to enable Pod changer now?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (d == DialogResult.Yes)
                    Wallpaper.SetOwner();
            }
            #endregion

            #region Intializing the user interface
            // update the UI
            this.UpdateUI();
            // load new wallpaper of the day if set lock is disabled
            if (!Global.CurrentConfig.LockOn)
                this.NavigateTo("http://photography.nationalgeographic.com/photography/photo-of-the-day/", Global.CurrentConfig.ArchieveOn, true);
            #endregion
        }

        /// <summary>
        /// Worker body started by NavigateTo. It fetches one page under Global.PhotoLock. On
        /// success it shows the photo and, when asked, makes it the wallpaper and saves the config;
        /// on failure it restores the preview saved by InProgress and reports a time-out.
        /// </summary>
        private void NavigateToThread(object obj)
        {
            object[] param = obj as object[];

            // get user preferences
            string url = param[0] as string;
            // NavigateTo builds the array as url, archive, setWall. The as-casts give null for any
            // other type, and the == true tests below treat null as false.
            Nullable<bool> archive = param[1] as Nullable<bool>;
            Nullable<bool> setwall = param[2] as Nullable<bool>;

            // report to UpdateUI that config data has been changed.
            UpdateInvoker inv = new UpdateInvoker(this.UpdateUI);


            lock (Global.PhotoLock) // the check and archiving threads load photos into Global too
            {
                // load the photo of the day
                Photo photo = Photo.Navigate(url, archive == true);

                // Photo.Navigate signals failure with an empty PhotoName.
                if (photo.PhotoName != "")
                {
                    Global.CurrentPhoto = photo;
                    // Cleared before the UI update so the next click can start a new navigation.
                    is_in_progress = false;
                    if (setwall == true)
                    {
                        Global.CurrentConfig.CurrentPhoto = Global.CurrentPhoto;
                        // Wallpaper.Set is given Global.CurrentImage rather than anything from
                        // photo, and this happens inside the lock so no other thread replaces the
                        // image in between.
                        Wallpaper.Set(Global.CurrentImage, Global.CurrentConfig.Style);
                        Global.CurrentConfig.Save(Global.ConfigPath);
                    }
                    // Invoke blocks this thread, still holding the lock, until UpdateUI has run on
                    // the UI thread.
                    this.Invoke(inv);
                }
                else
                {
                    is_in_progress = false;
                    this.Invoke(new Action(() =>
                    {
                        this.PhotoOfTheDay.SizeMode = PictureBoxSizeMode.Zoom;
                        // Puts back the image saved by InProgress, replacing the loading
                        // animation.
                        this.PhotoOfTheDay.Image = temp_image;
                        MessageBox.Show("Request time out. Looks like there is a problem with the internet connection", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                }
            }
        }

        /// <summary>
        /// The preview image as it was before the last InProgress call, restored when a navigation
        /// fails.
        /// </summary>
        private Image temp_image;
        // Used to show a loading image in the window
        private void InProgress()
        {
            this.PhotoOfTheDay.BackgroundImageLayout = ImageLayout.Zoom; // Image will be displayed at the normal resolution and will be resized if is to large for the window
            temp_image = this.PhotoOfTheDay.Image;
            if (this.PhotoOfTheDay.BackgroundImage != null)
                this.PhotoOfTheDay.BackgroundImage.Dispose(); // the copy made by the last call, replaced below
            if (temp_image != null)
            {
                // Builds a faded copy: the photo is copied exactly with SourceCopy, then white at
                // alpha 100 of 255, about 39 percent, is blended over it with SourceOver.
                Bitmap temp = new Bitmap(temp_image.Width, temp_image.Height);
                using (Graphics g = Graphics.FromImage(temp))
                {
                    g.CompositingMode = CompositingMode.SourceCopy;
                    g.DrawImage(temp_image, new Point(0, 0));

                    g.CompositingMode = CompositingMode.SourceOver;
                    using (SolidBrush b = new SolidBrush(Color.FromArgb(100, Color.White)))
                        g.FillRectangle(b, 0, 0, temp_image.Width, temp_image.Height);
                }
                this.PhotoOfTheDay.BackgroundImage = temp;
            }
            else
                this.PhotoOfTheDay.BackgroundImage = temp_image;

            // The foreground becomes the loading animation, drawn centered at its own size over
            // the faded background.
            this.PhotoOfTheDay.SizeMode = PictureBoxSizeMode.CenterImage;
            this.PhotoOfTheDay.Image = Properties.Resources.pb;
        }

        /// <summary>
        /// True from NavigateTo until the navigation thread has finished. It is volatile because
        /// that thread clears it while the UI thread reads it.
        /// </summary>
        private volatile bool is_in_progress;

        private void NavigateTo(string url, bool archive, bool setWall = false)
        {
            // A click while a navigation runs is ignored, so NavigateTo never has more than one
            // navigation thread running.
            if (is_in_progress)
            {
                return;
            }
            is_in_progress = true;
            InProgress();
            Global.Navigator = new Thread(new ParameterizedThreadStart(NavigateToThread)); // launching navigation in background thread that includes downloading and algorithms
            // The bool arguments are boxed into the object array and unboxed by the as-casts in
            // NavigateToThread.
            Global.Navigator.Start(new object[] { url, archive, setWall }); // passing parameters to thread
        }

        #region Event Handlers

        private void LoadPhotoOfTheDay_Click(object sender, EventArgs e)
        {
            // Unlike the startup call in LoadConfig, setWall stays false here, so the fetched
            // photo is only shown until Set Wallpaper is clicked.
            NavigateTo("http://photography.nationalgeographic.com/photography/photo-of-the-day/", Global.CurrentConfig.ArchieveOn);
        }

        private void SetWallpaper_Click(object sender, EventArgs e)
        {
            // Storing the shown photo in the config lets LoadCurrent_Click and the next start find
            // it again.
            Global.CurrentConfig.CurrentPhoto = Global.CurrentPhoto;
            Wallpaper.Set(Global.CurrentImage, Global.CurrentConfig.Style);
            // Checking the box runs SetLock_CheckedChanged, which saves LockOn. The save below
            // then writes the config once more with the same values.
            SetLock.Checked = true; // Set the Lock button on when wallpaper is set
            Global.CurrentConfig.Save(Global.ConfigPath);
        }

        private void PreviousButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Next and Previous follow links carried by the loaded photo, and UpdateUI disables
            // them when they are not available.
            NavigateTo(Global.CurrentPhoto.PreviousLink, Global.CurrentConfig.ArchieveOn);
        }

        private void NextButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            NavigateTo(Global.CurrentPhoto.NextLink, Global.CurrentConfig.ArchieveOn);
        }

        private void SetLock_CheckedChanged(object sender, EventArgs e)
        {
            // Returns when the box already matches the config, as after UpdateUI copies the config
            // into it, so only user changes are saved.
            if (Global.CurrentConfig.LockOn == SetLock.Checked) return;
            Global.CurrentConfig.LockOn = SetLock.Checked;
            Global.CurrentConfig.Save(Global.ConfigPath);
        }

        private void SetArchive_CheckedChanged(object sender, EventArgs e)
        {
            // Same guard as SetLock_CheckedChanged.
            if (Global.CurrentConfig.ArchieveOn == SetArchive.Checked) return;
            Global.CurrentConfig.ArchieveOn = SetArchive.Checked;
            Global.CurrentConfig.Save(Global.ConfigPath);
        }

        #endregion

        /// <summary>
        /// Copies Global state into the controls. It must run on the UI thread, so the worker
        /// threads reach it through Invoke.
        /// </summary>
        public void UpdateUI()
        {
            // update the UI with Current photo
            NameOfThePhoto.Text = Global.CurrentPhoto.PhotoName;

            DateTag.Text = Global.CurrentPhoto.photoDate.ToLongDateString();

            if (Global.PhotoFound)
            {
                if (!Global.IsCopyrighted)
                {
                    this.PhotoOfTheDay.SizeMode = PictureBoxSizeMode.Zoom;
                    this.PhotoOfTheDay.Image = Global.CurrentImage;
                    SetWallpaper.Enabled = true;
                    AddToArchive.Enabled = true;
                    addToArchiveToolStripMenuItem.Enabled = true;
                }
                else
                {
                    // The copy is made at the preview box size, 320 by 240 as laid out, and the
                    // photo is stretched to fill it regardless of aspect ratio.
                    Bitmap temp = new Bitmap(PhotoOfTheDay.Width, PhotoOfTheDay.Height);
                    Graphics cpygraph = Graphics.FromImage(temp);
                    cpygraph.DrawImage(Global.CurrentImage, new Rectangle(new Point(0, 0), PhotoOfTheDay.Size), new Rectangle(new Point(0, 0), Global.CurrentImage.Size), GraphicsUnit.Pixel);
                    SolidBrush b = new SolidBrush(Color.FromArgb(200, Color.White));
                    // With a 240-pixel-high box the band covers rows 190 to 239 and the text
                    // starts at row 197. The red outline uses width minus 1 and height 49 because
                    // DrawRectangle draws one pixel beyond its size.
                    cpygraph.FillRectangle(b, new Rectangle(0, temp.Height - 50, temp.Width, 50));
                    cpygraph.DrawRectangle(Pens.Red, new Rectangle(0, temp.Height - 50, temp.Width - 1, 49));
                    cpygraph.TextRenderingHint = TextRenderingHint.AntiAlias;
                    Font f = new Font("Arial", 11);
                    cpygraph.DrawString("Copyright protected Image:\nCan not be downloaded or used as wallpaper", f, Brushes.Red, new Point(5, temp.Height - 43));
                    cpygraph.Dispose();
                    b.Dispose();
                    f.Dispose();
                    this.PhotoOfTheDay.SizeMode = PictureBoxSizeMode.Zoom;
                    this.PhotoOfTheDay.Image = temp;
                    SetWallpaper.Enabled = false;
                    AddToArchive.Enabled = false;
                    addToArchiveToolStripMenuItem.Enabled = false;
                    NameOfThePhoto.Text = Global.CurrentPhoto.PhotoName + " (Copyright Protected)";
                }
            }
            else
            {
                this.PhotoOfTheDay.Image = null;
                SetWallpaper.Enabled = false;
                AddToArchive.Enabled = false;
                addToArchiveToolStripMenuItem.Enabled = false;
                NameOfThePhoto.Text = Global.CurrentPhoto.PhotoName + " (IMAGE NOT AVAILABLE)";
            }
            // update navigation button (availability)
            if (Global.CurrentPhoto.NextAvailable)
                NextButton.Enabled = true;
            else
                NextButton.Enabled = false;
            if (Global.CurrentPhoto.PreviousAvailable)
                PreviousButton.Enabled = true;
            else
                PreviousButton.Enabled = false;

            // update lock and archive
            SetLock.Checked = Global.CurrentConfig.LockOn;
            // These assignments fire the CheckedChanged handlers, whose guards return because the
            // values already match; the same holds for the startup box set from IsStartUp.
            SetArchive.Checked = Global.CurrentConfig.ArchieveOn;
            // update run on start up
            RunOnStartUp.Checked = IsStartUp();

            // The website link is disabled when the photo has no page address.
            if (Global.CurrentPhoto.PhotoURL == "")
                NALink.Enabled = false;
            else
                NALink.Enabled = true;


            // CheckerThread sets UpdateAvailable only after the installer has been downloaded.
            if (Global.UpdateAvailable)
            {
                NvLabel.Visible = true;
                NvLink.Visible = true;
            }
            else
            {
                NvLabel.Visible = false;
                NvLink.Visible = false;
            }
        }

        private void AddToArchive_Click(object sender, EventArgs e)
        {

            // The name is the date followed by the title. For example, a photo from day 5 of 2012
            // gives "<month> 5, 2012 - <title>.bmp", with ToMonthName and ToFileName producing the
            // parts.
            string datefolder = Global.CurrentPhoto.photoDate.ToMonthName() + " " + Global.CurrentPhoto.photoDate.Day + ", " + Global.CurrentPhoto.photoDate.Year;
            string imagefolder = Global.CurrentPhoto.PhotoName.ToFileName(); // the title may hold characters that a file name can't
            // Get Pictures path
            string path = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            path = Path.Combine(path, "Photo of the Day");

            // Folder check
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            path = Path.Combine(path, datefolder + " - " + imagefolder + ".bmp"); // Create file path

            // An existing file means this photo was archived before, so nothing is overwritten.
            if (File.Exists(path))
            {
                AddToArchive.Enabled = false;
                return;
            }
            // The file is saved as BMP from the in-memory image, so nothing happens without a
            // found photo.
            if (Global.PhotoFound)
            {
                Global.CurrentImage.Save(path, ImageFormat.Bmp);
                AddToArchive.Enabled = false;
                addToArchiveToolStripMenuItem.Enabled = false;
            }
        }

        private void NotificationIcon_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Show();
                this.WindowState = FormWindowState.Normal;
                this.BringToFront();
            }
            else if (e.Button == MouseButtons.Right)
            {
                Point p = Cursor.Position;
                // Raises the menu by its own height so it opens above the cursor.
                p.Y -= NotificationIcon.ContextMenuStrip.Height;
                NotificationIcon.ContextMenuStrip.Show(p);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a user close is turned into hiding to the tray. Application.Exit from ExitApp
            // and system shutdown close the form normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
                this.Hide();
            }
            base.OnFormClosing(e);
        }

        protected override void OnResize(EventArgs e)
        {
            // Minimizing hides the window from the taskbar, leaving only the tray icon to restore
            // it.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Hide();
            }
            base.OnResize(e);
        }

        private void OpenButton_Click(object sender, EventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.BringToFront();
        }

        private void ExitButton_Click(object sender, EventArgs e)
        {
            DialogResult d = MessageBox.Show("Do you really want to terminate PoD tracker?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (d == DialogResult.Yes)
                this.ExitApp();
        }

        /// <summary>
        /// Runs for the life of the program. It does one update check, then a fetch every 15
        /// minutes that changes the wallpaper only if the lock is off and the photo date differs
        /// from the stored one.
        /// </summary>
        private void CheckerThread()
        {
            // report to UpdateUI that config data has been changed.

            UpdateInvoker inv = new UpdateInvoker(this.UpdateUI);
            UpdateInvoker inv1 = new UpdateInvoker(this.UpdateSoftware);
            // check for new software update
            string s = Global.GetHTTPData(Global.UpdateCheckerURL);
            // The reply is expected as three fields separated by "|": update available, forced,
            // and installer URL. Any other field count skips the update step. bool.Parse accepts
            // only True or False text.
            string[] data = s.Split('|');
            if (data.Length == 3)
            {
                Global.UpdateAvailable = bool.Parse(data[0]);
                Global.UpdateURL = data[2];
                bool forced = bool.Parse(data[1]);
                // The update only counts as available once the installer has been downloaded to
                // UpdatePath.
                if (Global.UpdateAvailable)
                    Global.UpdateAvailable = Global.DownloadFile(Global.UpdateURL, Global.UpdatePath);
                
                if (Global.UpdateAvailable)
                {
                    // A forced update runs UpdateSoftware on the UI thread, which starts the
                    // installer and exits. The return means the loop below never runs.
                    if (forced) 
                    {
                        this.Invoke(inv1);
                        return;
                    }
                    else this.Invoke(inv);
                }
            }

            while (true)
            {
                // Holding the lock keeps a user navigation from interleaving with this fetch.
                lock (Global.PhotoLock)
                {
                    // keep the photo that the window shows and would set as wallpaper
                    Bitmap image = Global.CurrentImage;
                    bool found = Global.PhotoFound;
                    bool copyrighted = Global.IsCopyrighted;
                    // load the photo of the day
                    Photo photo = Photo.Navigate("http://photography.nationalgeographic.com/photography/photo-of-the-day/", Global.CurrentConfig.ArchieveOn);
                    Global.CurrentConfig.LastChecked = DateTime.Now;
                    // Example: with the lock off, a stored date of yesterday and a fetched date of
                    // today gives a new wallpaper. The same date or an empty name changes nothing.
                    // LastChecked is written to disk only with such a change.
                    if (photo.PhotoName != "" && !Global.CurrentConfig.LockOn && photo.photoDate != Global.CurrentConfig.CurrentPhoto.photoDate)
                    {
                        Global.CurrentConfig.CurrentPhoto = photo;
                        // Must come before the restore at the end of the block, while
                        // Global.CurrentImage still holds what this fetch left there.
                        Wallpaper.Set(Global.CurrentImage, Global.CurrentConfig.Style);
                        Global.CurrentConfig.Save(Global.ConfigPath);
                    }
                    // Global.CurrentPhoto is never changed in this loop, so only these three
                    // values need putting back.
                    Global.CurrentImage = image;
                    Global.PhotoFound = found;
                    Global.IsCopyrighted = copyrighted;
                }
                // 900000 ms is 15 minutes. The sleep happens outside the lock so navigations can
                // run meanwhile.
                Thread.Sleep(900000); // Sleep for 900 seconds
            }
        }

        private void LoadCurrent_Click(object sender, EventArgs e)
        {
            // Shows the photo stored as wallpaper instead of the one last browsed. A missing
            // bitmap keeps the stored name but puts the window in the not-available state.
            Global.CurrentPhoto = Global.CurrentConfig.CurrentPhoto;
            if (File.Exists(Global.WallpaperPath))
            {
                Global.PhotoFound = true;
                MemoryStream ms = new MemoryStream(File.ReadAllBytes(Global.WallpaperPath)); // the bitmap reads its stream as long as it lives
                Global.CurrentImage = (Bitmap)Bitmap.FromStream(ms);
            }
            else
            {
                Global.PhotoFound = false;
                Global.CurrentImage = null;
            }
            this.UpdateUI();
        }

        private void NALink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Global.CurrentPhoto.PhotoURL != "")
                Process.Start(Global.CurrentPhoto.PhotoURL);
        }

        private void OpenArchive_Click(object sender, EventArgs e)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            path = Path.Combine(path, "Photo of the Day");

            // Folder check
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            // Passing a folder path to Process.Start opens it in the shell's file browser.
            Process.Start(path);
        }

        private void RunOnStartUp_CheckedChanged(object sender, EventArgs e)
        {
            // Returns when the box matches the registry, as after UpdateUI. As a result,
            // unchecking reaches DeleteValue only while the matching value exists.
            if (RunOnStartUp.Checked == IsStartUp()) return;

            // The per-user Run key, whose listed commands Windows starts at logon, opened here for
            // writing.
            RegistryKey regkey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            if (RunOnStartUp.Checked)
            {
                // enable run on start up
                // add entry to registry
                regkey.SetValue("PhotoOfTheDay", GetStartUpPath());
            }
            else
            {
                // disable run on start up
                regkey.DeleteValue("PhotoOfTheDay");
            }
            regkey.Close();
        }

        /// <summary>
        /// True only when the Run value equals the startup command, ignoring case. A missing value
        /// makes GetValue return null, and the resulting exception is caught and read as false. A
        /// value pointing at another copy of the program also gives false.
        /// </summary>
        private bool IsStartUp()
        {
            bool result = false;

            RegistryKey regkey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", false);

            try
            {
                string data = regkey.GetValue("PhotoOfTheDay").ToString();
                string path = GetStartUpPath();
                if (data.ToLower() == path.ToLower())
                {
                    result = true;
                }
                else result = false;
            }
            catch
            {
                result = false;
            }

            regkey.Close();

            return result;
        }

        private string GetStartUpPath()
        {
            // The same string is written to the registry and compared in IsStartUp, so changing it
            // makes an existing entry read as off.
            return Application.ExecutablePath + " /MINIMIZED";
        }

        private void exitToTrayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
            this.Hide();
        }

        private void donateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(Global.DonationURL);
        }

        /// <summary>
        /// Starts the downloaded installer with /install and closes the program. It does nothing if
        /// the file is missing.
        /// </summary>
        private void UpdateSoftware()
        {
            if (File.Exists(Global.UpdatePath))
            {
                Process.Start(Global.UpdatePath, "/install");
                ExitApp();
            }
        }

        /// <summary>
        /// Aborts each worker thread that is still alive and removes the tray icon so it does not
        /// linger, then exits. Application.Exit closes this form with a reason that OnFormClosing
        /// does not cancel.
        /// </summary>
        private void ExitApp()
        {
            if (Global.Worker != null && Global.Worker.IsAlive)
                Global.Worker.Abort();
            if (Global.PhotoArchiver != null && Global.PhotoArchiver.IsAlive)
                Global.PhotoArchiver.Abort();
            if (Global.Navigator != null && Global.Navigator.IsAlive)
                Global.Navigator.Abort();

            NotificationIcon.Dispose();
            Application.Exit();
        }

        private void NvLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UpdateSoftware();
        }

        private void advancedArchivingOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // One Archiver window is created on first use and reused afterwards.
            if (Global.archiver == null) Global.archiver = new Archiver();
            Global.archiver.Show();
            Global.archiver.BringToFront();
        }

        private void aboutTheProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // about project
            AboutPodChanger acp = new AboutPodChanger();
            acp.ShowDialog(this);
        }

        private void userGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the local guide if present. Otherwise it downloads the guide and opens it only
            // if the download succeeded.
            if (File.Exists(Global.UserGuidePath) || Global.DownloadFile(Global.UserGuideURL, Global.UserGuidePath))
                Process.Start(Global.UserGuidePath);
        }

        private void ObvevikLink_Click(object sender, EventArgs e)
        {
            Process.Start(Global.ObvevikPage);
        }

        private void FacebookLink_Click(object sender, EventArgs e)
        {
            Process.Start(Global.FacebookPage);
        }

        private void customizeWallpaperToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // using disposes the dialog after ShowDialog returns, since a form shown modally is
            // not disposed when it closes.
            using (CustomizeWallpaper cw = new CustomizeWallpaper())
            {
                cw.ShowDialog(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the controls, places them and wires their events. Several menu
        /// items reuse button handlers, e.g. View &gt; Current Wallpaper calls LoadCurrent_Click
        /// and Archive &gt; Add to Archive calls AddToArchive_Click. The Preferences item and
        /// ObvevikLink start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.SetWallpaper = new Button();
            this.LoadPhotoOfTheDay = new Button();
            this.statusStrip = new StatusStrip();
            this.DateTag = new ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.SetLock = new CheckBox();
            this.SetArchive = new CheckBox();
            this.NameOfThePhoto = new Label();
            this.NextButton = new LinkLabel();
            this.PreviousButton = new LinkLabel();
            this.AddToArchive = new Button();
            this.NotificationIcon = new NotifyIcon(this.components);
            this.NotifyMenu = new ContextMenuStrip(this.components);
            this.OpenButton = new ToolStripMenuItem();
            this.sep1 = new ToolStripSeparator();
            this.ExitButton = new ToolStripMenuItem();
            this.LoadCurrent = new Button();
            this.NALink = new LinkLabel();
            this.OpenArchive = new Button();
            this.RunOnStartUp = new CheckBox();
            this.MainMenu = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.exitToTrayToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.viewToolStripMenuItem = new ToolStripMenuItem();
            this.currentWallpaperToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.photoOfTheDayToolStripMenuItem = new ToolStripMenuItem();
            this.archiveToolStripMenuItem = new ToolStripMenuItem();
            this.addToArchiveToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.openArchiveToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.advancedArchivingOptionsToolStripMenuItem = new ToolStripMenuItem();
            this.settingsToolStripMenuItem = new ToolStripMenuItem();
            this.customizeWallpaperToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.preferenceToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.donateToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.userGuideToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.aboutTheProjectToolStripMenuItem = new ToolStripMenuItem();
            this.ConfigGroup = new GroupBox();
            this.NvLabel = new Label();
            this.NvLink = new LinkLabel();
            this.PhotoOfTheDay = new PictureBox();
            this.ObvevikLink = new PictureBox();
            this.FacebookLink = new PictureBox();
            this.statusStrip.SuspendLayout();
            this.NotifyMenu.SuspendLayout();
            this.MainMenu.SuspendLayout();
            this.ConfigGroup.SuspendLayout();
            ((ISupportInitialize)(this.PhotoOfTheDay)).BeginInit();
            ((ISupportInitialize)(this.ObvevikLink)).BeginInit();
            ((ISupportInitialize)(this.FacebookLink)).BeginInit();
            this.SuspendLayout();
            // SetWallpaper
            this.SetWallpaper.Location = new Point(441, 315);
            this.SetWallpaper.Name = "SetWallpaper";
            this.SetWallpaper.Size = new Size(158, 33);
            this.SetWallpaper.TabIndex = 2;
            this.SetWallpaper.Text = "Set Wallpaper";
            this.SetWallpaper.UseVisualStyleBackColor = true;
            this.SetWallpaper.Click += new EventHandler(this.SetWallpaper_Click);
            // LoadPhotoOfTheDay
            this.LoadPhotoOfTheDay.Location = new Point(279, 315);
            this.LoadPhotoOfTheDay.Name = "LoadPhotoOfTheDay";
            this.LoadPhotoOfTheDay.Size = new Size(158, 33);
            this.LoadPhotoOfTheDay.TabIndex = 3;
            this.LoadPhotoOfTheDay.Text = "Photo of the Day";
            this.LoadPhotoOfTheDay.UseVisualStyleBackColor = true;
            this.LoadPhotoOfTheDay.Click += new EventHandler(this.LoadPhotoOfTheDay_Click);
            // statusStrip
            this.statusStrip.Items.AddRange(new ToolStripItem[] {
            this.DateTag,
            this.toolStripStatusLabel1});
            this.statusStrip.Location = new Point(0, 360);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new Size(614, 22);
            this.statusStrip.TabIndex = 4;
            this.statusStrip.Text = "statusStrip1";
            // DateTag
            this.DateTag.Name = "DateTag";
            this.DateTag.Size = new Size(77, 17);
            this.DateTag.Text = "April 10, 2012";
            // toolStripStatusLabel1
            this.toolStripStatusLabel1.ForeColor = SystemColors.ButtonShadow;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(10, 17);
            this.toolStripStatusLabel1.Text = "|";
            // SetLock
            this.SetLock.AutoSize = true;
            this.SetLock.Location = new Point(6, 19);
            this.SetLock.Name = "SetLock";
            this.SetLock.Size = new Size(149, 17);
            this.SetLock.TabIndex = 5;
            this.SetLock.Text = "Lock on current wallpaper";
            this.SetLock.UseVisualStyleBackColor = true;
            this.SetLock.CheckedChanged += new EventHandler(this.SetLock_CheckedChanged);
            // SetArchive
            this.SetArchive.AutoSize = true;
            this.SetArchive.Location = new Point(6, 42);
            this.SetArchive.Name = "SetArchive";
            this.SetArchive.Size = new Size(142, 17);
            this.SetArchive.TabIndex = 6;
            this.SetArchive.Text = "Archive photo of the day";
            this.SetArchive.UseVisualStyleBackColor = true;
            this.SetArchive.CheckedChanged += new EventHandler(this.SetArchive_CheckedChanged);
            // NameOfThePhoto
            this.NameOfThePhoto.AutoEllipsis = true;
            this.NameOfThePhoto.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.NameOfThePhoto.Location = new Point(12, 28);
            this.NameOfThePhoto.Name = "NameOfThePhoto";
            this.NameOfThePhoto.Size = new Size(261, 57);
            this.NameOfThePhoto.TabIndex = 7;
            this.NameOfThePhoto.Text = "Name of the photo";
            // NextButton
            this.NextButton.ActiveLinkColor = SystemColors.Highlight;
            this.NextButton.AutoSize = true;
            this.NextButton.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.NextButton.LinkBehavior = LinkBehavior.HoverUnderline;
            this.NextButton.Location = new Point(569, 291);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new Size(35, 16);
            this.NextButton.TabIndex = 8;
            this.NextButton.TabStop = true;
            this.NextButton.Text = "Next";
            this.NextButton.TextAlign = ContentAlignment.TopRight;
            this.NextButton.VisitedLinkColor = Color.Blue;
            this.NextButton.LinkClicked += new LinkLabelLinkClickedEventHandler(this.NextButton_LinkClicked);
            // PreviousButton
            this.PreviousButton.ActiveLinkColor = SystemColors.Highlight;
            this.PreviousButton.AutoSize = true;
            this.PreviousButton.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.PreviousButton.LinkBehavior = LinkBehavior.HoverUnderline;
            this.PreviousButton.Location = new Point(276, 291);
            this.PreviousButton.Name = "PreviousButton";
            this.PreviousButton.Size = new Size(57, 16);
            this.PreviousButton.TabIndex = 9;
            this.PreviousButton.TabStop = true;
            this.PreviousButton.Text = "Previous";
            this.PreviousButton.VisitedLinkColor = Color.Blue;
            this.PreviousButton.LinkClicked += new LinkLabelLinkClickedEventHandler(this.PreviousButton_LinkClicked);
            // AddToArchive
            this.AddToArchive.Location = new Point(15, 148);
            this.AddToArchive.Name = "AddToArchive";
            this.AddToArchive.Size = new Size(158, 33);
            this.AddToArchive.TabIndex = 10;
            this.AddToArchive.Text = "Add to Archive";
            this.AddToArchive.UseVisualStyleBackColor = true;
            this.AddToArchive.Click += new EventHandler(this.AddToArchive_Click);
            // NotificationIcon
            this.NotificationIcon.ContextMenuStrip = this.NotifyMenu;
            this.NotificationIcon.Icon = ((Icon)(resources.GetObject("NotificationIcon.Icon")));
            this.NotificationIcon.Text = "Photo of the Day";
            this.NotificationIcon.Visible = true;
            this.NotificationIcon.MouseDown += new MouseEventHandler(this.NotificationIcon_MouseDown);
            // NotifyMenu
            this.NotifyMenu.Items.AddRange(new ToolStripItem[] {
            this.OpenButton,
            this.sep1,
            this.ExitButton});
            this.NotifyMenu.Name = "NotifyMenu";
            this.NotifyMenu.Size = new Size(164, 54);
            // OpenButton
            this.OpenButton.Name = "OpenButton";
            this.OpenButton.Size = new Size(163, 22);
            this.OpenButton.Text = "&Photo of the Day";
            this.OpenButton.Click += new EventHandler(this.OpenButton_Click);
            // sep1
            this.sep1.Name = "sep1";
            this.sep1.Size = new Size(160, 6);
            // ExitButton
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.Size = new Size(163, 22);
            this.ExitButton.Text = "&Exit";
            this.ExitButton.Click += new EventHandler(this.ExitButton_Click);
            // LoadCurrent
            this.LoadCurrent.Location = new Point(15, 226);
            this.LoadCurrent.Name = "LoadCurrent";
            this.LoadCurrent.Size = new Size(158, 33);
            this.LoadCurrent.TabIndex = 11;
            this.LoadCurrent.Text = "Load Current Wallpaper";
            this.LoadCurrent.UseVisualStyleBackColor = true;
            this.LoadCurrent.Click += new EventHandler(this.LoadCurrent_Click);
            // NALink
            this.NALink.ActiveLinkColor = SystemColors.Highlight;
            this.NALink.AutoSize = true;
            this.NALink.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.NALink.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this.NALink.Location = new Point(480, 25);
            this.NALink.Name = "NALink";
            this.NALink.Size = new Size(124, 16);
            this.NALink.TabIndex = 13;
            this.NALink.TabStop = true;
            this.NALink.Text = ">>Watch in website";
            this.NALink.VisitedLinkColor = Color.Blue;
            this.NALink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.NALink_LinkClicked);
            // OpenArchive
            this.OpenArchive.Location = new Point(15, 187);
            this.OpenArchive.Name = "OpenArchive";
            this.OpenArchive.Size = new Size(158, 33);
            this.OpenArchive.TabIndex = 14;
            this.OpenArchive.Text = "Open Archive";
            this.OpenArchive.UseVisualStyleBackColor = true;
            this.OpenArchive.Click += new EventHandler(this.OpenArchive_Click);
            // RunOnStartUp
            this.RunOnStartUp.AutoSize = true;
            this.RunOnStartUp.Location = new Point(6, 65);
            this.RunOnStartUp.Name = "RunOnStartUp";
            this.RunOnStartUp.Size = new Size(140, 17);
            this.RunOnStartUp.TabIndex = 15;
            this.RunOnStartUp.Text = "Run on windows startup";
            this.RunOnStartUp.UseVisualStyleBackColor = true;
            this.RunOnStartUp.CheckedChanged += new EventHandler(this.RunOnStartUp_CheckedChanged);
            // MainMenu
            this.MainMenu.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.archiveToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.MainMenu.Location = new Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new Size(614, 24);
            this.MainMenu.TabIndex = 16;
            // fileToolStripMenuItem
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.exitToTrayToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // exitToTrayToolStripMenuItem
            this.exitToTrayToolStripMenuItem.Name = "exitToTrayToolStripMenuItem";
            this.exitToTrayToolStripMenuItem.Size = new Size(132, 22);
            this.exitToTrayToolStripMenuItem.Text = "&Exit to Tray";
            this.exitToTrayToolStripMenuItem.Click += new EventHandler(this.exitToTrayToolStripMenuItem_Click);
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(129, 6);
            // exitToolStripMenuItem
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(132, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.ExitButton_Click);
            // viewToolStripMenuItem
            this.viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.currentWallpaperToolStripMenuItem,
            this.toolStripSeparator7,
            this.photoOfTheDayToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new Size(44, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // currentWallpaperToolStripMenuItem
            this.currentWallpaperToolStripMenuItem.Name = "currentWallpaperToolStripMenuItem";
            this.currentWallpaperToolStripMenuItem.Size = new Size(170, 22);
            this.currentWallpaperToolStripMenuItem.Text = "&Current Wallpaper";
            this.currentWallpaperToolStripMenuItem.Click += new EventHandler(this.LoadCurrent_Click);
            // toolStripSeparator7
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new Size(167, 6);
            // photoOfTheDayToolStripMenuItem
            this.photoOfTheDayToolStripMenuItem.Name = "photoOfTheDayToolStripMenuItem";
            this.photoOfTheDayToolStripMenuItem.Size = new Size(170, 22);
            this.photoOfTheDayToolStripMenuItem.Text = "&Photo of the Day";
            this.photoOfTheDayToolStripMenuItem.Click += new EventHandler(this.LoadPhotoOfTheDay_Click);
            // archiveToolStripMenuItem
            this.archiveToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.addToArchiveToolStripMenuItem,
            this.toolStripSeparator2,
            this.openArchiveToolStripMenuItem,
            this.toolStripSeparator3,
            this.advancedArchivingOptionsToolStripMenuItem});
            this.archiveToolStripMenuItem.Name = "archiveToolStripMenuItem";
            this.archiveToolStripMenuItem.Size = new Size(59, 20);
            this.archiveToolStripMenuItem.Text = "&Archive";
            // addToArchiveToolStripMenuItem
            this.addToArchiveToolStripMenuItem.Name = "addToArchiveToolStripMenuItem";
            this.addToArchiveToolStripMenuItem.Size = new Size(181, 22);
            this.addToArchiveToolStripMenuItem.Text = "Add to Archive";
            this.addToArchiveToolStripMenuItem.Click += new EventHandler(this.AddToArchive_Click);
            // toolStripSeparator2
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(178, 6);
            // openArchiveToolStripMenuItem
            this.openArchiveToolStripMenuItem.Name = "openArchiveToolStripMenuItem";
            this.openArchiveToolStripMenuItem.Size = new Size(181, 22);
            this.openArchiveToolStripMenuItem.Text = "&Open Archive";
            this.openArchiveToolStripMenuItem.Click += new EventHandler(this.OpenArchive_Click);
            // toolStripSeparator3
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(178, 6);
            // advancedArchivingOptionsToolStripMenuItem
            this.advancedArchivingOptionsToolStripMenuItem.Name = "advancedArchivingOptionsToolStripMenuItem";
            this.advancedArchivingOptionsToolStripMenuItem.Size = new Size(181, 22);
            this.advancedArchivingOptionsToolStripMenuItem.Text = "Advanced Archiving";
            this.advancedArchivingOptionsToolStripMenuItem.Click += new EventHandler(this.advancedArchivingOptionsToolStripMenuItem_Click);
            // settingsToolStripMenuItem
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.customizeWallpaperToolStripMenuItem,
            this.toolStripSeparator6,
            this.preferenceToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new Size(61, 20);
            this.settingsToolStripMenuItem.Text = "&Settings";
            // customizeWallpaperToolStripMenuItem
            this.customizeWallpaperToolStripMenuItem.Name = "customizeWallpaperToolStripMenuItem";
            this.customizeWallpaperToolStripMenuItem.Size = new Size(186, 22);
            this.customizeWallpaperToolStripMenuItem.Text = "Customize &Wallpaper";
            this.customizeWallpaperToolStripMenuItem.ToolTipText = "Customize how the wallpaper appears on your desktop";
            this.customizeWallpaperToolStripMenuItem.Click += new EventHandler(this.customizeWallpaperToolStripMenuItem_Click);
            // toolStripSeparator6
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(183, 6);
            this.toolStripSeparator6.Visible = false;
            // preferenceToolStripMenuItem
            this.preferenceToolStripMenuItem.Name = "preferenceToolStripMenuItem";
            this.preferenceToolStripMenuItem.Size = new Size(186, 22);
            this.preferenceToolStripMenuItem.Text = "&Preferences";
            this.preferenceToolStripMenuItem.ToolTipText = "Tune the application according to your preferences";
            this.preferenceToolStripMenuItem.Visible = false;
            // helpToolStripMenuItem
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.donateToolStripMenuItem,
            this.toolStripSeparator4,
            this.userGuideToolStripMenuItem,
            this.toolStripSeparator5,
            this.aboutTheProjectToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // donateToolStripMenuItem
            this.donateToolStripMenuItem.Name = "donateToolStripMenuItem";
            this.donateToolStripMenuItem.Size = new Size(204, 22);
            this.donateToolStripMenuItem.Text = "&Donate for Development";
            this.donateToolStripMenuItem.Click += new EventHandler(this.donateToolStripMenuItem_Click);
            // toolStripSeparator4
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(201, 6);
            // userGuideToolStripMenuItem
            this.userGuideToolStripMenuItem.Name = "userGuideToolStripMenuItem";
            this.userGuideToolStripMenuItem.Size = new Size(204, 22);
            this.userGuideToolStripMenuItem.Text = "&User Guide";
            this.userGuideToolStripMenuItem.Click += new EventHandler(this.userGuideToolStripMenuItem_Click);
            // toolStripSeparator5
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(201, 6);
            // aboutTheProjectToolStripMenuItem
            this.aboutTheProjectToolStripMenuItem.Name = "aboutTheProjectToolStripMenuItem";
            this.aboutTheProjectToolStripMenuItem.Size = new Size(204, 22);
            this.aboutTheProjectToolStripMenuItem.Text = "&About the Project";
            this.aboutTheProjectToolStripMenuItem.Click += new EventHandler(this.aboutTheProjectToolStripMenuItem_Click);
            // ConfigGroup
            this.ConfigGroup.Controls.Add(this.SetLock);
            this.ConfigGroup.Controls.Add(this.SetArchive);
            this.ConfigGroup.Controls.Add(this.RunOnStartUp);
            this.ConfigGroup.Location = new Point(15, 261);
            this.ConfigGroup.Name = "ConfigGroup";
            this.ConfigGroup.Size = new Size(158, 87);
            this.ConfigGroup.TabIndex = 18;
            this.ConfigGroup.TabStop = false;
            // NvLabel
            this.NvLabel.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.NvLabel.ForeColor = Color.Green;
            this.NvLabel.Location = new Point(12, 87);
            this.NvLabel.Name = "NvLabel";
            this.NvLabel.Size = new Size(195, 23);
            this.NvLabel.TabIndex = 19;
            this.NvLabel.Text = "A newer version is available";
            this.NvLabel.Visible = false;
            // NvLink
            this.NvLink.ActiveLinkColor = SystemColors.Highlight;
            this.NvLink.AutoSize = true;
            this.NvLink.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.NvLink.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this.NvLink.Location = new Point(12, 108);
            this.NvLink.Name = "NvLink";
            this.NvLink.Size = new Size(94, 16);
            this.NvLink.TabIndex = 20;
            this.NvLink.TabStop = true;
            this.NvLink.Text = ">>Update Now";
            this.NvLink.Visible = false;
            this.NvLink.VisitedLinkColor = Color.Blue;
            this.NvLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.NvLink_LinkClicked);
            // PhotoOfTheDay
            this.PhotoOfTheDay.BackColor = SystemColors.ControlDark;
            this.PhotoOfTheDay.Location = new Point(279, 44);
            this.PhotoOfTheDay.Name = "PhotoOfTheDay";
            this.PhotoOfTheDay.Size = new Size(320, 240);
            this.PhotoOfTheDay.SizeMode = PictureBoxSizeMode.Zoom;
            this.PhotoOfTheDay.TabIndex = 0;
            this.PhotoOfTheDay.TabStop = false;
            // ObvevikLink
            this.ObvevikLink.Cursor = Cursors.Hand;
            this.ObvevikLink.Image = ((Image)(resources.GetObject("ObvevikLink.Image")));
            this.ObvevikLink.Location = new Point(548, 2);
            this.ObvevikLink.Name = "ObvevikLink";
            this.ObvevikLink.Size = new Size(20, 20);
            this.ObvevikLink.SizeMode = PictureBoxSizeMode.Zoom;
            this.ObvevikLink.TabIndex = 21;
            this.ObvevikLink.TabStop = false;
            this.ObvevikLink.Visible = false;
            this.ObvevikLink.Click += new EventHandler(this.ObvevikLink_Click);
            // FacebookLink
            this.FacebookLink.Cursor = Cursors.Hand;
            this.FacebookLink.Image = ((Image)(resources.GetObject("FacebookLink.Image")));
            this.FacebookLink.Location = new Point(579, 2);
            this.FacebookLink.Name = "FacebookLink";
            this.FacebookLink.Size = new Size(20, 20);
            this.FacebookLink.SizeMode = PictureBoxSizeMode.Zoom;
            this.FacebookLink.TabIndex = 22;
            this.FacebookLink.TabStop = false;
            this.FacebookLink.Click += new EventHandler(this.FacebookLink_Click);
            // MainForm
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(614, 382);
            this.Controls.Add(this.FacebookLink);
            this.Controls.Add(this.ObvevikLink);
            this.Controls.Add(this.ConfigGroup);
            this.Controls.Add(this.NvLink);
            this.Controls.Add(this.NvLabel);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.OpenArchive);
            this.Controls.Add(this.LoadCurrent);
            this.Controls.Add(this.AddToArchive);
            this.Controls.Add(this.NameOfThePhoto);
            this.Controls.Add(this.PreviousButton);
            this.Controls.Add(this.MainMenu);
            this.Controls.Add(this.LoadPhotoOfTheDay);
            this.Controls.Add(this.NALink);
            this.Controls.Add(this.NextButton);
            this.Controls.Add(this.SetWallpaper);
            this.Controls.Add(this.PhotoOfTheDay);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.MainMenu;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Photo of the Day - Wallpaper Changer";
            this.Load += new EventHandler(this.MainForm_Load);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.NotifyMenu.ResumeLayout(false);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ConfigGroup.ResumeLayout(false);
            this.ConfigGroup.PerformLayout();
            ((ISupportInitialize)(this.PhotoOfTheDay)).EndInit();
            ((ISupportInitialize)(this.ObvevikLink)).EndInit();
            ((ISupportInitialize)(this.FacebookLink)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
