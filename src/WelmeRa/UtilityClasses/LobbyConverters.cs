using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace WelmeRa.UtilityClasses
{
    /// <summary>A game's name (ShowGameType) as its image: the file of that name, of its letters and digits.</summary>
    public class ConverterDict2Img : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is string name && name != "" ? ImageSource.FromFile(new string(name.Where(char.IsLetterOrDigit).ToArray())) : null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A tournament's rebuys or add-ons: their mark shows when it has any.</summary>
    public class ConvertTourmentRImage : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is int count && count > 0;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A tournament open to late registration gets the late registration image.</summary>
    public class ConvertTourmentLateImage : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is bool late && late ? AnimationCLS.Image_LateReg : null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A tournament card's header picture from its address; the plain header when it has none.</summary>
    public class TourneyListHeaderImageFromURL : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is string url && Uri.TryCreate(url, UriKind.Absolute, out var uri) ? ImageSource.FromUri(uri) : ImageSource.FromFile("TourneyHeader");

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
