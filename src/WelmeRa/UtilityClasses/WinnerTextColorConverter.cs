using System;
using System.Globalization;
using Xamarin.Forms;

namespace WelmeRa.UtilityClasses
{
    /// <summary>A tournament player's name colour by chips: white while in the event, grey once out.</summary>
    public class WinnerTextColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => System.Convert.ToDouble(value, CultureInfo.InvariantCulture) > 0 ? Color.White : Color.FromRgb(173, 175, 174);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
