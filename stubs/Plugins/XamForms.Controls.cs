// Stand-in for the XamForms calendar: the month of StartDate as a title and a tappable label for each day; a
// tapped day is reported by DateClicked. The colours, borders and font sizes are figures for the renderer.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace XamForms.Controls
{
    public class DateTimeEventArgs : EventArgs
    {
        public DateTime DateTime { get; set; }
    }

    public class Calendar : ContentView
    {
        DateTime startDate = DateTime.Today;

        public event EventHandler<DateTimeEventArgs> DateClicked;

        public Calendar() => ShowMonth();

        /// <summary>A day of the month to show.</summary>
        public DateTime StartDate
        {
            get => startDate;
            set
            {
                startDate = value;
                ShowMonth();
            }
        }

        void ShowMonth()
        {
            // Only the days of StartDate's month are listed here, with no weekday row, days of the
            // neighbouring months or arrows to change month, unlike the XamForms calendar's grid.
            var first = new DateTime(startDate.Year, startDate.Month, 1);
            var days = new StackLayout { Children = { new Label { Text = first.ToString("MMMM yyyy", CultureInfo.InvariantCulture) } } };
            for (var day = first; day.Month == first.Month; day = day.AddDays(1))
            {
                var date = day;
                var label = new Label { Text = date.Day.ToString(CultureInfo.InvariantCulture) };
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) => DateClicked?.Invoke(this, new DateTimeEventArgs { DateTime = date });
                label.GestureRecognizers.Add(tap);
                days.Children.Add(label);
            }
            Content = days;
        }

        /// <summary>
        /// Plain properties that nothing here reads, unlike the calendar's bindable properties,
        /// which restyle its day buttons.
        /// </summary>
        public Color DatesBackgroundColor { get; set; }
        public Color DatesTextColor { get; set; }
        public double DatesFontSize { get; set; }
        public Color DatesBackgroundColorOutsideMonth { get; set; }
        public Color DatesTextColorOutsideMonth { get; set; }
        public int BorderWidth { get; set; }
        public Color BorderColor { get; set; }
        public Color WeekdaysTextColor { get; set; }
        public Color WeekdaysBackgroundColor { get; set; }
        public double WeekdaysFontSize { get; set; }
        public Color TitleLabelTextColor { get; set; }
        public double TitleLabelFontSize { get; set; }
        public Color TitleLeftArrowTextColor { get; set; }
        public Color TitleRightArrowTextColor { get; set; }
        public double SelectedFontSize { get; set; }
        public int SelectedBorderWidth { get; set; }
        public Color SelectedBorderColor { get; set; }
        public Color SelectedTextColor { get; set; }
        public bool DisableDatesLimitToMaxMinRange { get; set; }
        public Color DisabledBackgroundColor { get; set; }
        public int DisabledBorderWidth { get; set; }
        public Color DisabledBorderColor { get; set; }
        public double DisabledFontSize { get; set; }
        public Color DisabledTextColor { get; set; }
    }
}
