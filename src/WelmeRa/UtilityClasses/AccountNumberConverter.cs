/*
 * Masks an account number for display and keeps only its last four characters visible; this is a
 * one-way binding.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace WelmeRa.UtilityClasses
{
    /// <summary>Shows an account number with all but its last four digits hidden.</summary>
    public class AccountNumberConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var number = value as string ?? "";
            // Example: "123456789" becomes "*****6789". Four or fewer characters pass through
            // unmasked, and a value that is not a string is treated as empty.
            return number.Length <= 4 ? number : new string('*', number.Length - 4) + number.Substring(number.Length - 4);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
