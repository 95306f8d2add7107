using System;
using System.Globalization;
using Xamarin.Forms;

namespace WelmeRa.UtilityClasses
{
    /// <summary>The VIP level as the star of the parameter's place ("1" to "5"): filled up to the level, empty above it.</summary>
    public class VIPStarImgConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            System.Convert.ToInt32(value) >= System.Convert.ToInt32(parameter) ? "VIPStarOn" : "VIPStarOff";

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
