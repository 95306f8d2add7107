using System;
using System.Globalization;
using Xamarin.Forms;

namespace WelmeRa.UtilityClasses
{
    /// <summary>A player's picture from its address: a whole URL, or a path on the site; none gives no picture.</summary>
    public class ProfileImageFromURL : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var url = value as string;
            return string.IsNullOrWhiteSpace(url) ? null : ImageSource.FromUri(new Uri(new Uri(ModCommon.BaseURL + "/"), url));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
