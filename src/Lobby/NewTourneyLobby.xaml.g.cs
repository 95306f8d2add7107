namespace WelmeRa.Views.Lobby {
    using System;
    using Xamarin.Forms;
    using WelmeRa.UtilityClasses;
    
    
    public partial class NewTourneyLobby : global::Xamarin.Forms.ContentPage, IDisposable {
        
        private object LoadTourneyItemTemplate() {
            var grid = new Grid {
                Padding = new Thickness(0),
                RowSpacing = 4,
                ColumnSpacing = 0
            };
            foreach (var height in new double[] { 2, 75, 30, 25, 25, 22, 25 })
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(height) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3) });

            var background = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView {
                BackgroundColor = Color.FromRgb(12, 12, 12),
                CornerRadius = 0,
                BorderColor = Color.FromRgb(24, 22, 23),
                BorderThickness = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(background, 1);
            Grid.SetRowSpan(background, 6);
            Grid.SetColumn(background, 1);
            Grid.SetColumnSpan(background, 2);
            grid.Children.Add(background);

            var headerImage = new Image {
                Aspect = Aspect.Fill,
                HeightRequest = 75,
                WidthRequest = 245,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(headerImage, 1);
            Grid.SetColumn(headerImage, 1);
            Grid.SetColumnSpan(headerImage, 2);
            headerImage.SetBinding(Image.SourceProperty, new Binding("HeaderImageURL", converter: FindConverter("SetTourneyHeaderImage")));
            grid.Children.Add(headerImage);

            var nameLabel = new Label {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 20,
                Margin = new Thickness(7, 0, 0, 0)
            };
            Grid.SetRow(nameLabel, 2);
            Grid.SetColumn(nameLabel, 1);
            Grid.SetColumnSpan(nameLabel, 2);
            nameLabel.SetBinding(Label.TextColorProperty, new Binding("ColorCode", converter: FindConverter("TourneyNameColor")));
            nameLabel.SetBinding(Label.TextProperty, new Binding("TourName"));
            grid.Children.Add(nameLabel);

            var clockImage = new Image {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 15,
                HeightRequest = 15,
                Margin = new Thickness(5, 0, -5, 0)
            };
            Grid.SetRow(clockImage, 3);
            Grid.SetColumn(clockImage, 1);
            clockImage.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Image_Clock));
            clockImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSTT", converter: FindConverter("StartTimeVisibility")));
            grid.Children.Add(clockImage);

            var startTimeLabel = new Label {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(28, 0, 0, 0),
                TextColor = Color.White,
                FontSize = 12
            };
            Grid.SetRow(startTimeLabel, 3);
            Grid.SetColumn(startTimeLabel, 1);
            Grid.SetColumnSpan(startTimeLabel, 2);
            startTimeLabel.SetBinding(Label.TextProperty, new Binding("StartAndTime", converter: FindConverter("UTCTimeConverter")));
            startTimeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSTT", converter: FindConverter("StartTimeVisibility")));
            grid.Children.Add(startTimeLabel);

            var userImage = new Image {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 15,
                HeightRequest = 15,
                Margin = new Thickness(5, 0, -5, 0)
            };
            Grid.SetRow(userImage, 4);
            Grid.SetColumn(userImage, 1);
            userImage.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Image_User1));
            grid.Children.Add(userImage);

            var playersLabel = new Label {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Color.White,
                FontSize = 12,
                Margin = new Thickness(28, 2, 0, 0)
            };
            Grid.SetRow(playersLabel, 4);
            Grid.SetColumn(playersLabel, 1);
            playersLabel.SetBinding(Label.TextProperty, new Binding("Players"));
            grid.Children.Add(playersLabel);

            var badges = new StackLayout {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(5, 0, 0, 2),
                Spacing = 3,
                HorizontalOptions = LayoutOptions.Start
            };
            Grid.SetRow(badges, 5);
            Grid.SetColumn(badges, 1);

            var sngImage = new Image {
                WidthRequest = 35,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            sngImage.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Image_SNG));
            sngImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSTT"));
            badges.Children.Add(sngImage);

            var gameTypeImage = new Image {
                WidthRequest = 35,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            gameTypeImage.SetBinding(Image.SourceProperty, new Binding("ShowGameType"));
            badges.Children.Add(gameTypeImage);

            badges.Children.Add(CreateBadgeImage(AnimationCLS.Image_TourneyR, "ReBuys", FindConverter("AssignRImage")));
            badges.Children.Add(CreateBadgeImage(AnimationCLS.Image_TourneyA, "AddOns", FindConverter("AssignRImage")));
            badges.Children.Add(CreateBadgeImage(AnimationCLS.Image_Fast, "IsFast"));
            badges.Children.Add(CreateBadgeImage(AnimationCLS.Image_Turbo, "IsTourbo"));
            badges.Children.Add(CreateBadgeImage(AnimationCLS.Image_Private, "IsPassword"));
            badges.Children.Add(CreateBadgeImage(AnimationCLS.Image_Reentry, "IsReEntry"));
            badges.Children.Add(CreateBadgeImage(AnimationCLS.Image_LateReg, "IsLateReg"));
            badges.Children.Add(CreateBadgeImage(AnimationCLS.Image_Bounty, "IsBounty"));
            badges.Children.Add(CreateBadgeImage(AnimationCLS.Image_DoubleUp, "IsDoubleUp"));
            grid.Children.Add(badges);

            var statusLabel = new Label {
                TextColor = Color.White,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Start,
                FontSize = 14,
                Margin = new Thickness(7, -5, 0, 5)
            };
            Grid.SetRow(statusLabel, 6);
            Grid.SetColumn(statusLabel, 1);
            Grid.SetColumnSpan(statusLabel, 2);
            statusLabel.SetBinding(Label.TextProperty, new Binding("Status"));
            grid.Children.Add(statusLabel);

            return grid;
        }

        private Image CreateBadgeImage(ImageSource source, string visiblePath, IValueConverter converter = null) {
            var image = new Image {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 15,
                HeightRequest = 15
            };
            image.SetBinding(Image.SourceProperty, new Binding(".", source: source));
            image.SetBinding(VisualElement.IsVisibleProperty, new Binding(visiblePath, converter: converter));
            return image;
        }

        private IValueConverter FindConverter(string key) {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            return null;
        }
    }
}
