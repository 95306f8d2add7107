/*
 * Builds the row layout for one round in the hand-history list. The top row shows a status label,
 * up to five card images, a hand-strength label and an amount over a dark strip. The bottom row
 * repeats one action row per item of the bound "GHH" collection, using ActionItemTemplate. Every
 * visual gets its data by binding to the row's binding context. Converters are looked up by key
 * through GetResource, first in root's resources and then in the application's.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using WelmeRa.CustomControls;
using WelmeRa.NativeControls;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class PlayerHandHistory : PopupPage
    {
        private sealed partial class RoundItemTemplate
        {
            /// <summary>
            /// Each call creates a new grid, new controls and new bindings, so nothing is shared
            /// between rows. The grid is returned inside a NativeViewCell.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // The twelve star widths add up to 100 (1+24+10+10+10+1+10+1+10+12+10+1), so each
                // value is the column's percentage of the row width. Column 0 is never used and
                // acts as a left margin. The 1% columns 5 and 7 separate the first three cards
                // from the fourth and fifth.
                var grid = new Grid
                {
                    Padding = new Thickness(0),
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(24, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                    }
                };

                // Fills row 1 across columns 1 to 11 with one entry per item of GHH.
                var actions = new RepeaterView();
                Grid.SetRow(actions, 1);
                Grid.SetColumn(actions, 1);
                Grid.SetColumnSpan(actions, 11);
                actions.SetBinding(RepeaterView.ItemsSourceProperty, new Binding("GHH"));
                // NoOfColumns is given as the string "1", not as a number.
                actions.SetValue(RepeaterView.NoOfColumnsProperty, "1");
                actions.IsVisible = true;
                // The nested template gets this template's root, so its resource lookups resolve
                // against the same page as GetResource.
                actions.SetValue(RepeaterView.ItemTemplateProperty, new DataTemplate(new ActionItemTemplate { root = root }.LoadDataTemplate));
                grid.Children.Add(actions);

                // Added before the labels and images so that, in grid child order, it is drawn
                // beneath them as a background strip across columns 1 to 11.
                var header = new BoxView
                {
                    BackgroundColor = Color.FromRgb(38, 38, 50)
                };
                Grid.SetRow(header, 0);
                Grid.SetColumn(header, 1);
                Grid.SetColumnSpan(header, 11);
                // This uses the same binding and parameter as the amount label, so the strip and
                // the amount are shown or hidden together. The cast throws if the resource found
                // is not an IValueConverter.
                header.SetBinding(VisualElement.IsVisibleProperty, new Binding("GameStatus", converter: (IValueConverter)GetResource("HHHidePreflop"), converterParameter: "0"));
                grid.Children.Add(header);

                // Spans columns 1 to 3, so it shares columns 2 and 3 with card0 and card1. What is
                // visible there depends on the converters.
                var status = new Label
                {
                    IsVisible = true,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.White,
                    FontSize = 13,
                    Margin = new Thickness(5, 0, 0, 0)
                };
                Grid.SetRow(status, 0);
                Grid.SetColumn(status, 1);
                Grid.SetColumnSpan(status, 3);
                status.SetBinding(Label.TextProperty, new Binding("GameStatus", converter: (IValueConverter)GetResource("HHGameStatus")));
                grid.Children.Add(status);

                // The five card images are identical apart from their column, alignment and
                // converter parameter, "0" to "4". Each one binds the same ActionValues through
                // HHFaceCards.
                var card0 = new Image
                {
                    HeightRequest = 35,
                    WidthRequest = 30,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.Center
                };
                Grid.SetRow(card0, 0);
                Grid.SetColumn(card0, 2);
                card0.SetBinding(Image.SourceProperty, new Binding("ActionValues", converter: (IValueConverter)GetResource("HHFaceCards"), converterParameter: "0"));
                grid.Children.Add(card0);

                var card1 = new Image
                {
                    HeightRequest = 35,
                    WidthRequest = 30,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.Center
                };
                Grid.SetRow(card1, 0);
                Grid.SetColumn(card1, 3);
                card1.SetBinding(Image.SourceProperty, new Binding("ActionValues", converter: (IValueConverter)GetResource("HHFaceCards"), converterParameter: "1"));
                grid.Children.Add(card1);

                var card2 = new Image
                {
                    HeightRequest = 35,
                    WidthRequest = 30,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.Center
                };
                Grid.SetRow(card2, 0);
                Grid.SetColumn(card2, 4);
                card2.SetBinding(Image.SourceProperty, new Binding("ActionValues", converter: (IValueConverter)GetResource("HHFaceCards"), converterParameter: "2"));
                grid.Children.Add(card2);

                // card3 and card4 are aligned to Start rather than Center, so they sit against the
                // thin spacer columns before them.
                var card3 = new Image
                {
                    HeightRequest = 35,
                    WidthRequest = 30,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.Start
                };
                Grid.SetRow(card3, 0);
                Grid.SetColumn(card3, 6);
                card3.SetBinding(Image.SourceProperty, new Binding("ActionValues", converter: (IValueConverter)GetResource("HHFaceCards"), converterParameter: "3"));
                grid.Children.Add(card3);

                var card4 = new Image
                {
                    HeightRequest = 35,
                    WidthRequest = 30,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.Start
                };
                Grid.SetRow(card4, 0);
                Grid.SetColumn(card4, 8);
                card4.SetBinding(Image.SourceProperty, new Binding("ActionValues", converter: (IValueConverter)GetResource("HHFaceCards"), converterParameter: "4"));
                grid.Children.Add(card4);

                // Spans columns 3 to 8, overlapping card1 to card4. Its text is the raw
                // ActionValues, and its visibility comes from HHHandStrength on that same value.
                // CharacterWrap lets long text break mid-word within the span.
                var handStrength = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.FromRgb(240, 240, 30),
                    FontSize = 10,
                    Margin = new Thickness(5, 0, 0, 0),
                    LineBreakMode = LineBreakMode.CharacterWrap
                };
                Grid.SetRow(handStrength, 0);
                Grid.SetColumn(handStrength, 3);
                Grid.SetColumnSpan(handStrength, 6);
                handStrength.SetBinding(Label.TextProperty, new Binding("ActionValues"));
                handStrength.SetBinding(VisualElement.IsVisibleProperty, new Binding("ActionValues", converter: (IValueConverter)GetResource("HHHandStrength")));
                grid.Children.Add(handStrength);

                // Placed in columns 9 and 10 and pushed to the right edge with a 5-unit right
                // margin.
                var amount = new Label
                {
                    Margin = new Thickness(0, 0, 5, 0),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    TextColor = Color.White,
                    FontSize = 12
                };
                Grid.SetRow(amount, 0);
                Grid.SetColumn(amount, 9);
                Grid.SetColumnSpan(amount, 2);
                // The "0.##" format keeps at most two decimals and drops trailing zeros: 3 shows
                // "3", 12.5 shows "12.5", 1.256 shows "1.26".
                amount.SetBinding(Label.TextProperty, new Binding("ActionAmount", stringFormat: "{0:0.##}"));
                amount.SetBinding(VisualElement.IsVisibleProperty, new Binding("GameStatus", converter: (IValueConverter)GetResource("HHHidePreflop"), converterParameter: "0"));
                grid.Children.Add(amount);

                return new NativeViewCell { View = grid };
            }

            /// <summary>
            /// Page-level entries take priority over application entries with the same key.
            /// </summary>
            private object GetResource(string key)
            {
                object value;
                // If root is not a VisualElement, has no resources, or lacks the key, the lookup
                // falls through to Application.Current.Resources.
                var page = root as VisualElement;
                if (page != null && page.Resources != null && page.Resources.TryGetValue(key, out value))
                    return value;
                // No check is made here; the result depends on what the application dictionary
                // does for a key it does not hold.
                return Application.Current.Resources[key];
            }
        }
    }
}
