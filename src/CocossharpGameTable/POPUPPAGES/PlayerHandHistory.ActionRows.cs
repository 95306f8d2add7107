/*
 * Builds the row template for a player hand-history list in code rather than XAML. Each row is a
 * one-row, six-column grid whose controls bind to the item's PlayerPosition, Nickname, ActionType,
 * ActionAmount and PlayerCurrentCredit. Value converters are looked up by key through
 * FindConverter, first in the page's own resources and then in the application's.
 */
using System;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class PlayerHandHistory : PopupPage, IDisposable
    {
        private DataTemplate CreateHandHistoryItemTemplate()
        {
            // The lambda builds a new grid and new controls each time the template creates
            // content, so rows never share views.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    Padding = new Thickness(4)
                };
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
                // The star weights 15, 35, 15, 15, 10 and 10 add up to 100, so each is a
                // percentage of the row width left after the 4-unit padding; the nickname column
                // gets 35%.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });

                var image = new Image
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(0, 0, 5, 0)
                };
                Grid.SetRow(image, 0);
                Grid.SetColumn(image, 0);
                // The position icon comes from a converter applied to PlayerPosition, not from a
                // direct image path.
                image.SetBinding(Image.SourceProperty, new Binding("PlayerPosition", converter: FindConverter("HHPlayerPosition")));
                grid.Children.Add(image);

                var label = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 12
                };
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, 1);
                // The same ActionType-to-colour converter is bound on the nickname, amount and
                // credit labels, so all three share one colour per row.
                label.SetBinding(Label.TextColorProperty, new Binding("ActionType", converter: FindConverter("HHWinnerTextColor")));
                label.SetBinding(Label.TextProperty, new Binding("Nickname"));
                grid.Children.Add(label);

                var image1 = new Image
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(0, 0, 5, 0)
                };
                Grid.SetRow(image1, 0);
                Grid.SetColumn(image1, 2);
                image1.SetBinding(Image.SourceProperty, new Binding("ActionType", converter: FindConverter("HHPlayerAction")));
                grid.Children.Add(image1);

                var label1 = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 12
                };
                Grid.SetRow(label1, 0);
                Grid.SetColumn(label1, 3);
                // Spanning columns 3 and 4 gives the amount 25% of the row width.
                Grid.SetColumnSpan(label1, 2);
                label1.SetBinding(Label.TextColorProperty, new Binding("ActionType", converter: FindConverter("HHWinnerTextColor")));
                // The "0.##" format drops trailing zeros and keeps at most two decimals: 7.00
                // shows as "7", 12.5 as "12.5" and 3.456 as "3.46".
                label1.SetBinding(Label.TextProperty, new Binding("ActionAmount", stringFormat: "{0:0.##}"));
                grid.Children.Add(label1);

                var label2 = new Label
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(0, 0, 5, 0),
                    FontSize = 12
                };
                // EndAndExpand with a right margin of 5 pushes the credit against the right edge
                // of its cells.
                Grid.SetRow(label2, 0);
                Grid.SetColumn(label2, 4);
                Grid.SetColumnSpan(label2, 2);
                label2.SetBinding(Label.TextColorProperty, new Binding("ActionType", converter: FindConverter("HHWinnerTextColor")));
                label2.SetBinding(Label.TextProperty, new Binding("PlayerCurrentCredit", stringFormat: "{0:0.##}"));
                grid.Children.Add(label2);

                return grid;
            });
        }

        /// <summary>
        /// Returns the converter stored under the key, with page-level entries taking precedence
        /// over application-level ones. A resource under that key that is not an IValueConverter
        /// makes the cast throw InvalidCastException.
        /// </summary>
        private IValueConverter FindConverter(string key)
        {
            // The null check on Resources lets pages without their own dictionary fall straight
            // through to the application lookup.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (IValueConverter)value;
            return (IValueConverter)Application.Current.Resources[key];
        }
    }
}
