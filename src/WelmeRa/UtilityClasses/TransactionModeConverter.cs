/*
 * Maps the one-letter transaction mode codes sent by the server to readable names for display;
 * binding back is not supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace WelmeRa.UtilityClasses
{
    /// <summary>The server's transaction mode code as its name.</summary>
    public class TransactionModeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The "as string" cast makes non-text values null, so they, like any unknown code,
            // reach default and show unchanged.
            switch (value as string)
            {
                case "D": return "Deposit";
                case "W": return "Withdraw";
                case "T": return "Transfer";
                case "C": return "Cancelled withdraw";
                default: return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
