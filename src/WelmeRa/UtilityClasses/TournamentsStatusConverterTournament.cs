/*
 * Turns a tournament status text into the image file named after that status; conversion runs one
 * way only.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace WelmeRa.UtilityClasses
{
    /// <summary>A tournament's state (Registering, Running, ...) as the image of that state.</summary>
    public class TournamentsStatusConverterTournament : IValueConverter
    {
        /// <summary>
        /// "Running" gives the file "TourneyRunning"; null, empty or non-text values give no image
        /// at all.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is string status && status != "" ? ImageSource.FromFile("Tourney" + status) : null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
