/*
 * Builds in code the list cell for a tournament row in the lobby: a grid that holds a faded
 * background, the name, a row of feature icons, start time, prize, buy-in, player count and a
 * status image. Each view binds to a property of the row item and is placed by a helper that sets
 * its column, row and spans. Two further helpers build the repeated icons and small white labels.
 * Converters are looked up by key, first in the page's resources and then in the application's.
 * The grid is wrapped in a RippleViewCell and returned as object.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.IO.Compression;
using WelmeRa.LanguageHelpers;
using Xamarin.Essentials;
using DLToolkit.Forms.Controls;
using Plugin.Toast;
using WelmeRa.Views.IPhone;
using Xamarin.Forms.PlatformConfiguration;
using TouchEffect;
using WelmeRa.UtilityClasses;
using WelmeRa.NativeControls;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Plugin.SimpleAudioPlayer;

namespace WelmeRa.Views.Lobby
{
    public partial class NewTourneyLobby : ContentPage, IDisposable
    {
        /// <summary>
        /// Each call builds a fresh set of views; bindings with no explicit source resolve against
        /// the cell's BindingContext, the row item.
        /// </summary>
        private object LoadTourneyRowTemplate()
        {
            var grid = new Grid
            {
                RowSpacing = 1d,
                ColumnSpacing = 0d
            };
            // Star widths share the row in the ratio 45:25:15:15, so a 400-wide row gives columns
            // of 180, 100, 60 and 60.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
            // Row 0 has zero height, so every view below is placed in rows 1 and 2, each 30 high.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

            var rowBackground = new Image
            {
                Opacity = 0.5,
                Aspect = Aspect.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // Path "." with an explicit source binds the source object itself rather than a
            // property of the row item, so every row shows the same background.
            rowBackground.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.newrowbg));
            // Added first so that later children draw over it; it spans all four columns and both
            // visible rows.
            AddToGrid(grid, rowBackground, 0, 1, 4, 2);

            var tourName = new Label
            {
                FontSize = 14d,
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(5d, 5d, 0d, 0d)
            };
            tourName.SetBinding(Label.TextProperty, new Binding("TourName"));
            // The colour comes from ColorCode through the converter registered as
            // "TourneyNameColor".
            tourName.SetBinding(Label.TextColorProperty, new Binding("ColorCode", converter: GetResourceConverter("TourneyNameColor")));
            AddToGrid(grid, tourName, 0, 1);

            var iconRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(5d, 0d, 0d, 0d)
            };
            // The negative top and positive bottom margins shift each icon 5 units upward within
            // row 2.
            var iconMargin = new Thickness(0d, -5d, 0d, 5d);
            // The first icon is 35 wide and is shown only while IsSTT is true; the flags after it
            // are 15 wide.
            iconRow.Children.Add(CreateIcon(AnimationCLS.Image_SNG, 35d, iconMargin, "IsSTT"));

            var gameType = new Image
            {
                WidthRequest = 35d,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Margin = iconMargin
            };
            // No visibility binding, so this image stays in the layout whatever ShowGameType
            // holds.
            gameType.SetBinding(Image.SourceProperty, new Binding("ShowGameType"));
            iconRow.Children.Add(gameType);

            iconRow.Children.Add(CreateIcon(AnimationCLS.Image_LateReg, 15d, iconMargin, "IsLateReg"));
            iconRow.Children.Add(CreateIcon(AnimationCLS.Image_Private, 15d, iconMargin, "IsPassword"));
            iconRow.Children.Add(CreateIcon(AnimationCLS.Image_Turbo, 15d, iconMargin, "IsTourbo"));
            iconRow.Children.Add(CreateIcon(AnimationCLS.Image_Fast, 15d, iconMargin, "IsFast"));
            iconRow.Children.Add(CreateIcon(AnimationCLS.Image_Reentry, 15d, iconMargin, "IsReEntry"));
            iconRow.Children.Add(CreateIcon(AnimationCLS.Image_Bounty, 15d, iconMargin, "IsBounty"));
            iconRow.Children.Add(CreateIcon(AnimationCLS.Image_DoubleUp, 15d, iconMargin, "IsDoubleUp"));
            AddToGrid(grid, iconRow, 0, 2);

            var startTime = CreateInfoLabel("StartAndTime", TextAlignment.Start, new Thickness(0d, 5d, 0d, -5d));
            // Setting a second binding on TextProperty replaces the plain one made by
            // CreateInfoLabel, adding the time converter.
            startTime.SetBinding(Label.TextProperty, new Binding("StartAndTime", converter: GetResourceConverter("UTCTimeConverter")));
            startTime.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSTT", converter: GetResourceConverter("StartTimeVisibility")));
            startTime.LineBreakMode = LineBreakMode.NoWrap;
            // Spans columns 2 and 3 of row 1.
            AddToGrid(grid, startTime, 2, 1, 2, 1);

            // A null visibility path keeps the cup always visible. The label in the same cell uses
            // a +16 left and -16 right margin, moving it 16 units right, clear of the 15-wide
            // icon, without narrowing it.
            AddToGrid(grid, CreateIcon(AnimationCLS.Image_Cup, 15d, new Thickness(0d, 5d, 0d, -5d), null), 1, 1);
            AddToGrid(grid, CreateInfoLabel("WinningAmt", TextAlignment.Start, new Thickness(16d, 5d, -16d, -5d)), 1, 1);
            AddToGrid(grid, CreateInfoLabel("BuyInPts", TextAlignment.Start, new Thickness(16d, -5d, -16d, 5d)), 1, 2);
            AddToGrid(grid, CreateIcon(AnimationCLS.Image_User, 15d, new Thickness(0d, -5d, 0d, 5d), null), 2, 2);
            AddToGrid(grid, CreateInfoLabel("Players", TextAlignment.Center, new Thickness(16d, -5d, -16d, 5d)), 2, 2);

            var status = new Image
            {
                HeightRequest = 22d,
                WidthRequest = 22d,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(5d, -10d, 5d, 10d)
            };
            status.SetBinding(Image.SourceProperty, new Binding("Status", converter: GetResourceConverter("InverseBoolConverter")));
            // Spanning rows 1–2 gives a 60-high cell. With VerticalOptions End, the image sits at
            // its bottom, and the -10/+10 margin lifts it by 10.
            AddToGrid(grid, status, 3, 1, 1, 2);

            var cell = new RippleViewCell();
            cell.View = grid;
            return cell;
        }

        /// <summary>
        /// Spans are set only above 1, because 1 is already the grid's default.
        /// </summary>
        private static void AddToGrid(Grid grid, View view, int column, int row, int columnSpan = 1, int rowSpan = 1)
        {
            Grid.SetColumn(view, column);
            Grid.SetRow(view, row);
            if (columnSpan > 1)
                Grid.SetColumnSpan(view, columnSpan);
            if (rowSpan > 1)
                Grid.SetRowSpan(view, rowSpan);
            grid.Children.Add(view);
        }

        /// <summary>
        /// The image source is fixed by the "." binding. A non-null visibilityPath ties IsVisible
        /// to that boolean property of the row item.
        /// </summary>
        private static Image CreateIcon(ImageSource source, double width, Thickness margin, string visibilityPath)
        {
            var icon = new Image
            {
                WidthRequest = width,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Margin = margin
            };
            icon.SetBinding(Image.SourceProperty, new Binding(".", source: source));
            if (visibilityPath != null)
                icon.SetBinding(VisualElement.IsVisibleProperty, new Binding(visibilityPath));
            return icon;
        }

        private static Label CreateInfoLabel(string textPath, TextAlignment horizontalAlignment, Thickness margin)
        {
            var label = new Label
            {
                FontSize = 11d,
                TextColor = Color.White,
                HorizontalTextAlignment = horizontalAlignment,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = margin
            };
            label.SetBinding(Label.TextProperty, new Binding(textPath));
            return label;
        }

        private IValueConverter GetResourceConverter(string key)
        {
            // Page resources are checked first, so a page entry overrides an application entry
            // under the same key. A missing key in both throws from the application dictionary's
            // indexer, and a non-converter entry fails the cast.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (IValueConverter)value;
            return (IValueConverter)Xamarin.Forms.Application.Current.Resources[key];
        }
    }
}
