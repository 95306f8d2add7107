/*
 * Builds, in code, the row template for the popup's list of hands and wires it to data bindings.
 * Each row lays out three bound labels and a strip of five card images in one grid. The images
 * take their source, and for later cards their visibility, from converters applied to the same
 * `WinnerCards` value, with the card's position passed as the converter parameter. Converters are
 * looked up in the page's resources first, then in the application's.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;
using VisualElement = Xamarin.Forms.VisualElement;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectHandForVisualizer : PopupPage
    {
        public SelectHandForVisualizer()
        {
            BindingContext = vm;
            InitializeComponent();

            // On iOS this keeps the popup's content inside the safe-area insets.
            On<iOS>().SetUseSafeArea(true);
			// Device.StartTimer calls FlashIndicator every 300 ms on the UI thread and keeps going
			// until the callback returns false.
			Device.StartTimer(TimeSpan.FromMilliseconds(300), FlashIndicator);
        }

        private ViewCell CreateHandCell()
        {
            var cell = new ViewCell();
            cell.Appearing += Cell_OnAppearing;

            var grid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            // Star widths 25/25/20/30 add up to 100, so the columns take 25%, 25%, 20% and 30% of
            // the row width.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });

            grid.Children.Add(CreateCellLabel("HandID", null, TextAlignment.Start, new Thickness(4, 0, 2, 0)), 0, 0);
            grid.Children.Add(CreateCellLabel("WinnerName", null, TextAlignment.Start, new Thickness(0, 0, 2, 0)), 1, 0);
            // "0.##" drops trailing zeros and rounds to two decimals: 3 shows as "3", 12.5 as
            // "12.5", 2.456 as "2.46".
            grid.Children.Add(CreateCellLabel("PotValue", "{0:0.##}", TextAlignment.End, new Thickness(0, 0, 2, 0)), 2, 0);

            var cards = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 1,
                FlowDirection = FlowDirection.MatchParent,
                HorizontalOptions = LayoutOptions.Center
            };
            // Cards 0 and 1 are always shown. Cards 2 to 4 also get a visibility binding, so a
            // hand with fewer cards can hide them.
            for (int index = 0; index < 5; index++)
            {
                cards.Children.Add(CreateCardImage(index.ToString(), index >= 2));
            }
            grid.Children.Add(cards, 3, 0);

            cell.View = grid;
            return cell;
        }

        private static Label CreateCellLabel(string path, string stringFormat, TextAlignment alignment, Thickness margin)
        {
            var label = new Label
            {
                TextColor = Color.White,
                HorizontalTextAlignment = alignment,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = margin,
                LineBreakMode = LineBreakMode.NoWrap
            };
            label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: stringFormat));
            return label;
        }

        private Image CreateCardImage(string cardIndex, bool withVisibility)
        {
            var image = new Image
            {
                HeightRequest = 20,
                WidthRequest = 15,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            image.SetBinding(Image.SourceProperty,
                new Binding("WinnerCards", converter: FindConverter("HHFaceCards"), converterParameter: cardIndex));
            if (withVisibility)
            {
                image.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("WinnerCards", converter: FindConverter("HHFaceCardsVisibility"), converterParameter: cardIndex));
            }
            return image;
        }

        private IValueConverter FindConverter(string key)
        {
            // Resources is null-checked because the page may have no local dictionary. A cast
            // fails if the entry is not an IValueConverter.
            if (Resources != null && Resources.TryGetValue(key, out object value))
            {
                return (IValueConverter)value;
            }
            return (IValueConverter)Application.Current.Resources[key];
        }
    }
}
