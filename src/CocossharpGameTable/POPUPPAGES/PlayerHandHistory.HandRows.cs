/*
 * Builds the template cell for one row of a player's hand history, as a single grid row of card
 * images and small labels. CreateHandHistoryCell finds the card converter, lays out a ten-column
 * grid, and adds a background, five images bound to MyCard1–MyCard5, five images bound to
 * OpenCard1–OpenCard5 through the converter, and four labels. CreateCardImage builds each
 * fixed-size card image and places it in row 0 at the given column. All bindings resolve against
 * the item the cell is bound to.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Plugin.Multilingual;
using System.Resources;
using WelmeRa.NativeControls;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class PlayerHandHistory : PopupPage, IDisposable
    {
        private NativeViewCell CreateHandHistoryCell()
        {
            object cardConverterResource;
            // The page's own resources are checked first, then the application's if the key is
            // missing there and an application exists; if neither has it, cardConverter ends up
            // null and the OpenCard bindings pass their values through unconverted.
            if (!Resources.TryGetValue("cardConverter", out cardConverterResource) && Application.Current != null)
            {
                Application.Current.Resources.TryGetValue("cardConverter", out cardConverterResource);
            }
            var cardConverter = cardConverterResource as IValueConverter;

            var clubGrid = new Grid
            {
                StyleId = "ClubGrid",
                ColumnSpacing = 0,
                RowSpacing = 0,
                Padding = new Thickness(0)
            };
            // The star weights sum to 100, so each is a share of the row width: columns 0 and 9
            // are 5% edges, column 3 is a 6% gap, and the other seven get 12% each.
            foreach (var width in new[] { 5, 12, 12, 6, 12, 12, 12, 12, 12, 5 })
            {
                clubGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });
            }
            // Every child goes in row 0; row 1 holds nothing and only adds 3 units of space under
            // each row.
            clubGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(82) });
            clubGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(3) });

            var background = new Image
            {
                Aspect = Aspect.Fill,
                Source = ImageSource.FromFile("HandCardsBG"),
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(5, 5, 5, 5)
            };
            // Spanning all ten columns and being added first keeps the background behind every
            // later child.
            Grid.SetRow(background, 0);
            Grid.SetColumn(background, 0);
            Grid.SetColumnSpan(background, 10);
            clubGrid.Children.Add(background);

            // MyCard1–MyCard3 share column 1 and MyCard4–MyCard5 share column 2; a left margin
            // offset by an equal negative right margin shifts an image sideways without shrinking
            // it, so MyCard2 sits 13 units right of MyCard1 and MyCard3 26 units right,
            // overlapping in a fan.
            var myCard1 = CreateCardImage(1, new Binding("MyCard1"));
            myCard1.Margin = new Thickness(2, 0, -2, 0);
            clubGrid.Children.Add(myCard1);

            var myCard2 = CreateCardImage(1, new Binding("MyCard2"));
            myCard2.Margin = new Thickness(15, 0, -15, 0);
            myCard2.IsVisible = true;
            clubGrid.Children.Add(myCard2);

            var myCard3 = CreateCardImage(1, new Binding("MyCard3"));
            myCard3.Margin = new Thickness(28, 0, -28, 0);
            myCard3.IsVisible = true;
            clubGrid.Children.Add(myCard3);

            var myCard4 = CreateCardImage(2, new Binding("MyCard4"));
            myCard4.Margin = new Thickness(1.5, 0, -1.5, 0);
            clubGrid.Children.Add(myCard4);

            var myCard5 = CreateCardImage(2, new Binding("MyCard5"));
            myCard5.Margin = new Thickness(14.5, 0, -14.5, 0);
            clubGrid.Children.Add(myCard5);

            // These take one column each, 4 through 8, and are the only card images that go
            // through cardConverter.
            clubGrid.Children.Add(CreateCardImage(4, new Binding("OpenCard1", converter: cardConverter)));
            clubGrid.Children.Add(CreateCardImage(5, new Binding("OpenCard2", converter: cardConverter)));
            clubGrid.Children.Add(CreateCardImage(6, new Binding("OpenCard3", converter: cardConverter)));
            clubGrid.Children.Add(CreateCardImage(7, new Binding("OpenCard4", converter: cardConverter)));
            clubGrid.Children.Add(CreateCardImage(8, new Binding("OpenCard5", converter: cardConverter)));

            var handNumberLabel = new Label
            {
                TextColor = Color.White,
                FontSize = 8,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(10, 5, 0, 0)
            };
            // The format string prefixes the bound value, so a HandNumber of 1234 shows as "Hands
            // ID: 1234".
            handNumberLabel.SetBinding(Label.TextProperty, new Binding("HandNumber", stringFormat: "Hands ID: {0}"));
            Grid.SetRow(handNumberLabel, 0);
            Grid.SetColumn(handNumberLabel, 0);
            Grid.SetColumnSpan(handNumberLabel, 10);
            clubGrid.Children.Add(handNumberLabel);

            var playerNameLabel = new Label
            {
                TextColor = Color.White,
                FontSize = 8,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(10, 0, 0, 6)
            };
            playerNameLabel.SetBinding(Label.TextProperty, new Binding("PlayerName"));
            Grid.SetRow(playerNameLabel, 0);
            Grid.SetColumn(playerNameLabel, 0);
            // Spanning only columns 0–5 keeps the name's space to the left side of the row.
            Grid.SetColumnSpan(playerNameLabel, 6);
            clubGrid.Children.Add(playerNameLabel);

            // This label and the next have no binding, so they show only their Text, which starts
            // empty.
            var centerLabel = new Label
            {
                Text = "",
                TextColor = Color.White,
                FontSize = 8,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 5)
            };
            Grid.SetRow(centerLabel, 0);
            Grid.SetColumn(centerLabel, 0);
            Grid.SetColumnSpan(centerLabel, 10);
            clubGrid.Children.Add(centerLabel);

            var rightLabel = new Label
            {
                Text = "",
                TextColor = Color.FromRgb(245, 99, 96),
                FontSize = 8,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 10, 5)
            };
            Grid.SetRow(rightLabel, 0);
            Grid.SetColumn(rightLabel, 0);
            Grid.SetColumnSpan(rightLabel, 10);
            clubGrid.Children.Add(rightLabel);

            // The whole grid becomes the cell's view, so one call yields one complete row
            // template.
            return new NativeViewCell { View = clubGrid };
        }

        /// <summary>
        /// Requests a 33×46 size, centred in its cell, in row 0 of the given column with no span;
        /// the binding supplies the image Source, so an empty or unresolvable value leaves the
        /// image blank.
        /// </summary>
        private static Image CreateCardImage(int column, BindingBase sourceBinding)
        {
            var card = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 33,
                HeightRequest = 46
            };
            card.SetBinding(Image.SourceProperty, sourceBinding);
            Grid.SetRow(card, 0);
            Grid.SetColumn(card, column);
            return card;
        }
    }
}
