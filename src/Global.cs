namespace PhotoOfTheDay
{
    using PhotoOfTheDay.Types;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Threading;

    public static class Global
    {
        // background threads
        public static Thread Worker;
        public static Thread Navigator;
        public static Thread PhotoArchiver;
        public static Archiver archiver;

        // state of the application
        public static bool IsAuto;
        public static bool PhotoFound;
        public static bool IsCopyrighted;
        public static bool UpdateAvailable;
        public static Config CurrentConfig;
        public static Photo CurrentPhoto;
        public static Bitmap CurrentImage;
        // held by each thread that loads a photo into the state above and uses it
        public static readonly object PhotoLock = new object();

        // file names, prefixed with the application folder by MainForm.LoadConfig
        public static string ConfigPath = "config.xml";
        public static string UpdatePath = "PoDSetup.exe";
        public static string UserGuidePath = "UserGuide.pdf";
        public static string WallpaperPath;

        // addresses (placeholders of the project's own site)
        public static string UpdateCheckerURL = "http://podchanger.example.com/update?build=";
        public static string UpdateURL = "";
        public static string UserGuideURL = "http://podchanger.example.com/UserGuide.pdf";
        public static string DonationURL = "http://podchanger.example.com/donate";
        public static string ObvevikPage = "http://podchanger.example.com/";
        public static string FacebookPage = "http://podchanger.example.com/facebook";

        // returns the body of the page or an empty string when it can't be downloaded
        public static string GetHTTPData(string url)
        {
            try
            {
                using (WebClient client = new WebClient())
                    return client.DownloadString(url);
            }
            catch (WebException)
            {
                return "";
            }
        }

        public static bool DownloadFile(string url, string path)
        {
            try
            {
                using (WebClient client = new WebClient())
                    client.DownloadFile(url, path);
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        // build time of the executable, read from the PE header
        public static DateTime RetrieveLinkerTimestamp()
        {
            byte[] header = new byte[2048];
            using (Stream s = File.OpenRead(Assembly.GetExecutingAssembly().Location))
                s.Read(header, 0, header.Length);
            int peHeader = BitConverter.ToInt32(header, 0x3C);
            int seconds = BitConverter.ToInt32(header, peHeader + 8);
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
        }
    }
}
