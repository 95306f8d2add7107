/*
 * Builds the visual template for one lobby table entry in code: a two-row, two-column Grid with a
 * background image, the table name, a blinds line, a translucent rounded bar with a player icon
 * and count, and a game-type image. Text and the game-type image bind to TableName, Blinds,
 * TotalPlayers and ShowGameType on the item's BindingContext. The two images use fixed sources
 * from AnimationCLS. The game-type converter is looked up by key through FindStaticResource. That
 * method searches parentValues first and then Application.Current, and throws if the key is not
 * found.
 */
namespace WelmeRa.Views.Lobby {
    using System;
    using System.Collections.Generic;
    using Xamarin.Forms;
    using WelmeRa.UtilityClasses;

    public partial class NewGameLobby : global::Xamarin.Forms.ContentPage, IDisposable {

        private sealed partial class FlowTemplateLoader
        {
            /// <summary>
            /// Returns a new Grid on every call, so no element is shared between entries. Children
            /// are drawn in the order they are added, so the background goes first and the
            /// game-type image is drawn over the bar, icon and count.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var grid = new Grid();
                // The two 60-unit rows give each entry a height of 120. The two 25-star columns
                // split the width 1:1.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });

                var background = new Image();
                Grid.SetRow(background, 0);
                Grid.SetRowSpan(background, 2);
                Grid.SetColumn(background, 0);
                Grid.SetColumnSpan(background, 2);
                // A "." path with an explicit source binds to AnimationCLS.Image_RowBg itself,
                // ignoring the item's BindingContext.
                background.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Image_RowBg));
                grid.Children.Add(background);

                var tableNameLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Start,
                    TextColor = Color.White
                };
                Grid.SetRow(tableNameLabel, 0);
                Grid.SetColumn(tableNameLabel, 0);
                Grid.SetColumnSpan(tableNameLabel, 2);
                tableNameLabel.SetBinding(Label.TextProperty, new Binding("TableName"));
                tableNameLabel.FontSize = 13;
                // The name and blinds labels share row 0. The name is aligned to the top, pushed
                // down by 20, while the blinds label is aligned to the bottom.
                tableNameLabel.Margin = new Thickness(0, 20, 0, 0);
                grid.Children.Add(tableNameLabel);

                var blindsLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.End,
                    Margin = new Thickness(0, 3, 0, -3),
                    TextColor = Color.White
                };
                Grid.SetRow(blindsLabel, 0);
                Grid.SetColumn(blindsLabel, 0);
                Grid.SetColumnSpan(blindsLabel, 2);
                // A Blinds value of 10/20 is displayed as "Blinds : 10/20".
                blindsLabel.SetBinding(Label.TextProperty, new Binding("Blinds", stringFormat: "Blinds : {0}"));
                blindsLabel.FontSize = 13;
                grid.Children.Add(blindsLabel);

                // The bar sits under the icon and count because it is added before them. The side
                // margins of 30 inset it from both edges of the entry.
                var playersBar = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    BackgroundColor = new Color(0.1725490242242813, 0.40784314274787903, 0.2705882489681244, 1.0),
                    Opacity = 0.6,
                    HeightRequest = 20,
                    WidthRequest = 100,
                    Margin = new Thickness(30, -3, 30, 3),
                    CornerRadius = 10
                };
                Grid.SetRow(playersBar, 1);
                Grid.SetColumn(playersBar, 0);
                Grid.SetColumnSpan(playersBar, 2);
                grid.Children.Add(playersBar);

                var playerIcon = new Image();
                Grid.SetRow(playerIcon, 1);
                Grid.SetColumn(playerIcon, 0);
                // Like the background, this image uses a fixed source rather than the item's data.
                playerIcon.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Image_User1));
                // The icon is end-aligned in the left column and the count is start-aligned in the
                // right column, so the two meet at the centre. The count's -5 left margin pulls it
                // 5 units toward the icon.
                playerIcon.HorizontalOptions = LayoutOptions.End;
                playerIcon.VerticalOptions = LayoutOptions.Start;
                playerIcon.HeightRequest = 14;
                playerIcon.WidthRequest = 14;
                playerIcon.Margin = new Thickness(0, 0, 0, 0);
                grid.Children.Add(playerIcon);

                var playersLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Start,
                    TextColor = Color.White
                };
                Grid.SetRow(playersLabel, 1);
                Grid.SetColumn(playersLabel, 1);
                playersLabel.SetBinding(Label.TextProperty, new Binding("TotalPlayers"));
                playersLabel.FontSize = 10;
                playersLabel.Margin = new Thickness(-5, 0, 5, 0);
                grid.Children.Add(playersLabel);

                var gameTypeImage = new Image();
                Grid.SetRow(gameTypeImage, 1);
                Grid.SetColumn(gameTypeImage, 0);
                Grid.SetColumnSpan(gameTypeImage, 2);
                // The lookup runs when the template is built, so ConverterDict2Img must be
                // reachable before this call. A missing key throws KeyNotFoundException, and a
                // value that is not an IValueConverter fails the cast.
                var converter = (IValueConverter)FindStaticResource("ConverterDict2Img");
                gameTypeImage.SetBinding(Image.SourceProperty, new Binding("ShowGameType", converter: converter));
                gameTypeImage.HorizontalOptions = LayoutOptions.CenterAndExpand;
                gameTypeImage.VerticalOptions = LayoutOptions.Center;
                gameTypeImage.Margin = new Thickness(0, 3, 0, -3);
                gameTypeImage.WidthRequest = 50;
                gameTypeImage.HeightRequest = 20;
                grid.Children.Add(gameTypeImage);

                return grid;
            }

            /// <summary>
            /// Returns the first value stored under the key, searching parentValues in order and
            /// then the current Application's resources.
            /// </summary>
            private object FindStaticResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        // Elements earlier in parentValues take precedence. Entries with null
                        // Resources, or of any other type, are skipped.
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                            return value;
                        if (parent is Application application && application.Resources != null && application.Resources.TryGetValue(key, out var applicationValue))
                            return applicationValue;
                    }
                }
                // This fallback also covers the case where parentValues is null.
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out var currentValue))
                    return currentValue;
                // The exception message includes the key, so a lookup failure names the missing
                // resource.
                throw new KeyNotFoundException("StaticResource not found for key " + key);
            }
        }
    }
}
