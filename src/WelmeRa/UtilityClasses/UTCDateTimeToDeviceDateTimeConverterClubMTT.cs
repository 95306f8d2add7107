/*
 * Shows a server UTC time, given as a DateTime or as text, in the device's local time; one way
 * only.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace WelmeRa.UtilityClasses
{
    /// <summary>A server time in UTC as the device's local time.</summary>
    public class UTCDateTimeToDeviceDateTimeConverterClubMTT : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // SpecifyKind labels the value as UTC whatever its Kind, so ToLocalTime always shifts
            // it: 10:00 becomes 15:30 at UTC+5:30.
            if (value is DateTime time)
                return DateTime.SpecifyKind(time, DateTimeKind.Utc).ToLocalTime();
            if (value is string text && DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var parsed))
                return DateTime.SpecifyKind(parsed, DateTimeKind.Utc).ToLocalTime();
            // Unparsable text and values of other types pass through unchanged.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
