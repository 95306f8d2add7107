/*
 * Builds, in code, the row view for a transaction history list: a one-row grid showing a date over
 * a background image, the amount, and the transaction mode. The date and mode bindings get their
 * converters through FindResource, which searches the entries of parentValues in order and then
 * the running application's resources. The result is a ViewCell whose bindings resolve against
 * each row's item.
 */
using Xamarin.Forms;

namespace WelmeRa.Views.Cashier
{
    public partial class CashierHomePage : ContentPage
    {
        private sealed partial class TransactionCellTemplate
        {
            internal object LoadDataTemplate()
            {
                Grid grid = new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    Padding = new Thickness(0)
                };
                // Star widths sum to 2+25+25+25+21+2 = 100, so each value is a share of the row
                // width; the two 2-star columns sit at the outer edges.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(21, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                // One fixed row of 40 units, tall enough for the 34-unit date background image.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });

                Image dateBackground = new Image
                {
                    Source = "date_bg",
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    WidthRequest = 75,
                    HeightRequest = 34
                };
                // The image and the date label share cell (column 1, row 0); the label is added
                // later, so it is drawn on top.
                grid.Children.Add(dateBackground, 1, 0);

                Label dateLabel = new Label
                {
                    TextColor = Color.Black,
                    FontSize = 10,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                // The converter is looked up once, while the template is built; if the key is not
                // found, the null result leaves the binding without a converter.
                dateLabel.SetBinding(Label.TextProperty, new Binding("TransDate", converter: (IValueConverter)FindResource("dateTimeToDateConverter")));
                grid.Children.Add(dateLabel, 1, 0);

                Label amountLabel = new Label
                {
                    FontSize = 12,
                    TextColor = Color.Black,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                amountLabel.SetBinding(Label.TextProperty, new Binding("Amount", stringFormat: "{0}"));
                // With Add(view, left, right, top, bottom), right and bottom are exclusive, so
                // this covers columns 2 and 3 of row 0.
                grid.Children.Add(amountLabel, 2, 4, 0, 1);

                Label modeLabel = new Label
                {
                    FontSize = 12,
                    TextColor = Color.Black,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                modeLabel.SetBinding(Label.TextProperty, new Binding("TransMode", converter: (IValueConverter)FindResource("transactionModeConverter")));
                // Covers columns 3 and 4 of row 0.
                grid.Children.Add(modeLabel, 3, 5, 0, 1);

                return new ViewCell { View = grid };
            }

            private object FindResource(string key)
            {
                // The first entry holding the key wins, so earlier entries take priority over
                // later ones and over the application-wide fallback.
                foreach (object parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object value))
                        return value;
                    if (parent is Application application && application.Resources != null && application.Resources.TryGetValue(key, out object appValue))
                        return appValue;
                }
                // Reached only when no entry had the key; returns null if Application.Current is
                // null or lacks the key.
                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out object currentValue))
                    return currentValue;
                return null;
            }
        }
    }
}
