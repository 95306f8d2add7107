/*
 * Builds the grid's children from a bound sequence: whenever ItemsSource, NoOfColumns or
 * ItemTemplate is set, Refill clears every child, creates one view per item from the template and
 * binds that view to its item. Items fill each row left to right and then wrap to the next row.
 * Only setting one of the three properties rebuilds the grid, because the code does not watch the
 * collection itself.
 */
using System.Collections;
using Xamarin.Forms;

namespace WelmeRa.CustomControls
{
    /// <summary>A view for each item of ItemsSource, made by ItemTemplate, laid out NoOfColumns to a line.</summary>
    public class RepeaterView : Grid
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RepeaterView), null, propertyChanged: Refill);

        public static readonly BindableProperty NoOfColumnsProperty =
            BindableProperty.Create(nameof(NoOfColumns), typeof(string), typeof(RepeaterView), "1", propertyChanged: Refill);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(RepeaterView), null, propertyChanged: Refill);

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public string NoOfColumns
        {
            get => (string)GetValue(NoOfColumnsProperty);
            set => SetValue(NoOfColumnsProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        static void Refill(BindableObject bindable, object oldValue, object newValue)
        {
            var repeater = (RepeaterView)bindable;
            // Clearing comes before the null check, so a null source or template leaves the grid
            // empty instead of showing the old views.
            repeater.Children.Clear();
            if (repeater.ItemsSource == null || repeater.ItemTemplate == null)
                return;
            // A NoOfColumns that does not parse leaves columns at 0, and the next line raises
            // anything below 1 to 1, so "abc" or "-2" gives one column.
            int.TryParse(repeater.NoOfColumns, out var columns);
            columns = columns < 1 ? 1 : columns;
            int index = 0;
            foreach (var item in repeater.ItemsSource)
            {
                var content = repeater.ItemTemplate.CreateContent();
                // The template's root may be a View or a ViewCell, and for a ViewCell its inner
                // View is placed.
                var view = content as View ?? (content as ViewCell)?.View;
                view.BindingContext = item;
                // With 3 columns, item 4 lands in column 4 % 3 = 1 and row 4 / 3 = 1, and item 2
                // lands in column 2, row 0.
                repeater.Children.Add(view, index % columns, index / columns);
                index++;
            }
        }
    }
}
