namespace PhotoOfTheDay.Types
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Text.RegularExpressions;

    public class Photo
    {
        public string PhotoName = "";
        public DateTime photoDate;
        public string PhotoURL = "";
        public string PreviousLink = "";
        public string NextLink = "";

        public bool PreviousAvailable
        {
            get { return PreviousLink != ""; }
        }

        public bool NextAvailable
        {
            get { return NextLink != ""; }
        }

        // Loads a photo of the day page: returns the details of the photo and puts its image in Global.
        // The name of the returned photo is empty when the page can't be had or holds no photo.
        public static Photo Navigate(string url, bool archive)
        {
            Photo photo = new Photo();
            string page = Global.GetHTTPData(url);
            string name = Find(page, "<div id=\"caption\">.*?<h2>(.*?)</h2>");
            if (name == "")
                return photo;

            photo.PhotoName = WebUtility.HtmlDecode(name).Trim();
            DateTime.TryParse(Find(page, "<p class=\"publication_time\">(.*?)</p>"), CultureInfo.InvariantCulture, DateTimeStyles.None, out photo.photoDate);
            photo.PhotoURL = url;
            photo.PreviousLink = Resolve(url, Find(page, "<p class=\"prev[^\"]*\">\\s*<a href=\"(.*?)\""));
            photo.NextLink = Resolve(url, Find(page, "<p class=\"next[^\"]*\">\\s*<a href=\"(.*?)\""));

            // the site offers a wallpaper download only for the photos that may be used as wallpaper
            string image = Find(page, "<div class=\"download_link\">\\s*<a href=\"(.*?)\"");
            Global.IsCopyrighted = image == "";
            if (Global.IsCopyrighted)
                image = Find(page, "<div class=\"primary_photo\">.*?<img[^>]*? src=\"(.*?)\"");
            Global.CurrentImage = Download(Resolve(url, image));
            Global.PhotoFound = Global.CurrentImage != null;

            if (archive && Global.PhotoFound && !Global.IsCopyrighted)
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), "Photo of the Day");
                Directory.CreateDirectory(path);
                path = Path.Combine(path, photo.photoDate.ToMonthName() + " " + photo.photoDate.Day + ", " + photo.photoDate.Year + " - " + photo.PhotoName.ToFileName() + ".bmp");
                if (!File.Exists(path))
                    Global.CurrentImage.Save(path, ImageFormat.Bmp);
            }
            return photo;
        }

        private static string Find(string page, string pattern)
        {
            Match m = Regex.Match(page, pattern, RegexOptions.Singleline);
            return m.Success ? m.Groups[1].Value : "";
        }

        // links on the page may be absolute or relative to the page
        private static string Resolve(string url, string link)
        {
            return link == "" ? "" : new Uri(new Uri(url), WebUtility.HtmlDecode(link)).AbsoluteUri;
        }

        private static Bitmap Download(string url)
        {
            if (url == "")
                return null;
            try
            {
                using (WebClient client = new WebClient())
                    return new Bitmap(new MemoryStream(client.DownloadData(url)));
            }
            catch (WebException)
            {
                return null;
            }
        }
    }
}
