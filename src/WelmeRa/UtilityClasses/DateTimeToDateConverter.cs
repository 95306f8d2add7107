using System;
using System.Globalization;
using Xamarin.Forms;

namespace WelmeRa.UtilityClasses
{
    /// <summary>A UTC time as the local date, for the date badge of a transaction row.</summary>
    public class DateTimeToDateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is DateTime time ? DateTime.SpecifyKind(time, DateTimeKind.Utc).ToLocalTime().ToString("dd MMM yyyy", CultureInfo.InvariantCulture) : value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
