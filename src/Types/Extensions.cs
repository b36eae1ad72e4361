namespace PhotoOfTheDay.Types
{
    using System;
    using System.Globalization;
    using System.IO;

    public static class Extensions
    {
        // English name of the month, as the photo site writes its dates ("April")
        public static string ToMonthName(this DateTime date)
        {
            return CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(date.Month);
        }

        // the photo's title as a part of a file name: characters that a file name can't hold become "_"
        public static string ToFileName(this string title)
        {
            return string.Join("_", title.Split(Path.GetInvalidFileNameChars()));
        }
    }
}
