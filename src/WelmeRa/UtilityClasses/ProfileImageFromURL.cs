using System;
using System.Globalization;
using Xamarin.Forms;

namespace WelmeRa.UtilityClasses
{
    /// <summary>The player's picture from its address or file name; the default avatar when there is none.</summary>
    public class ProfileImageFromURL : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var source = value as string;
            if (string.IsNullOrEmpty(source))
                return ImageSource.FromFile("DefaultAvatar");
            return Uri.TryCreate(source, UriKind.Absolute, out var uri) && uri.Scheme.StartsWith("http") ? ImageSource.FromUri(uri) : ImageSource.FromFile(source);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
