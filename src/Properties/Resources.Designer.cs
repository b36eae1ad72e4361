namespace PhotoOfTheDay.Properties
{
    using System.Drawing;
    using System.Resources;

    // strongly typed access to Resources.resx
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("PhotoOfTheDay.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        // loading image shown while a photo is downloaded
        internal static Bitmap pb
        {
            get { return (Bitmap)ResourceManager.GetObject("pb"); }
        }
    }
}
