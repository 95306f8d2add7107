using System;
using System.Globalization;
using Xamarin.Forms;

namespace WelmeRa.UtilityClasses
{
    /// <summary>A lobby row's colour code (#RRGGBB) as its name's colour; white when it has none.</summary>
    public class GameLobbyColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is string code && code != "" ? Color.FromHex(code) : Color.White;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
