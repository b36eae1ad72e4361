namespace PhotoOfTheDay.Types
{
    using System;
    using System.Globalization;

    public static class Extensions
    {
        // English name of the month, as the photo site writes its dates ("April")
        public static string ToMonthName(this DateTime date)
        {
            return CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(date.Month);
        }
    }
}
