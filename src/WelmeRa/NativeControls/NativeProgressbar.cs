/*
 * A progress bar driven by two integers instead of a 0–1 fraction. A change to either MaxValue or
 * ProgressValue recomputes Progress through Fill.
 */
using Xamarin.Forms;

namespace WelmeRa.NativeControls
{
    /// <summary>A bar of a value out of a maximum, such as a table's seats taken out of its seats.</summary>
    public class NativeProgressbar : ProgressBar
    {
        public static readonly BindableProperty MaxValueProperty =
            BindableProperty.Create(nameof(MaxValue), typeof(int), typeof(NativeProgressbar), 0, propertyChanged: (b, o, n) => ((NativeProgressbar)b).Fill());

        public static readonly BindableProperty ProgressValueProperty =
            BindableProperty.Create(nameof(ProgressValue), typeof(int), typeof(NativeProgressbar), 0, propertyChanged: (b, o, n) => ((NativeProgressbar)b).Fill());

        public int MaxValue
        {
            get => (int)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        public int ProgressValue
        {
            get => (int)GetValue(ProgressValueProperty);
            set => SetValue(ProgressValueProperty, value);
        }

        /// <summary>
        /// Dividing as double makes 3 of 8 give 0.375 rather than integer 0. A MaxValue of zero or
        /// less gives 0 instead of a division by zero.
        /// </summary>
        private void Fill() => Progress = MaxValue > 0 ? (double)ProgressValue / MaxValue : 0;
    }
}
