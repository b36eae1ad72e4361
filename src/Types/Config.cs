namespace PhotoOfTheDay.Types
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    public class Config
    {
        public Photo CurrentPhoto = new Photo();
        public bool LockOn;
        public bool ArchieveOn;
        public WallpaperStyle Style = WallpaperStyle.Fill;
        public DateTime LastChecked;

        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(Config));

        // loads the saved settings, or the defaults when there are none yet
        public static Config Load(string path)
        {
            if (!File.Exists(path))
                return new Config();
            using (FileStream fs = File.OpenRead(path))
                return (Config)serializer.Deserialize(fs);
        }

        public void Save(string path)
        {
            lock (serializer) // the window and the background check both save the settings
                using (FileStream fs = File.Create(path))
                    serializer.Serialize(fs, this);
        }
    }
}
