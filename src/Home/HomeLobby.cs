/*
 * Builds this page's layout in code, registering named controls and attaching tap handlers.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace WelmeRa.Views.Home
{
    public partial class HomeLobby
    {
        private void InitializeComponent()
        {
            lblVIPPoints = new Label();
            lblVIPLevel = new Label();
            lblJackpot = new Label();
            lblPlayerCount = new Label();
            lblTableCount = new Label();
            lblUsername = new Label();
            IconShowCashier = new Image();
            IconNotification = new Image();
            CV_AdvertiseBanner = new WebView();
            mainGrid2 = new Grid();
            ImgNoDataFound = new Image();
            TourImg = new Image();
            TourImg1 = new Image();
            lblTournaments = new Label();
            img_tourry_expand_collaps = new Image();
            PageLoderParent = new AbsoluteLayout();
            ActPageLoder = new ActivityIndicator();
            Tournaments_List = new ListView(ListViewCachingStrategy.RecycleElement);
            FrameTourn = new BoxView();
            MenuOption = new WelmeRa.Views.Menu.MenuOption();
            IPhoneMenuOption = new WelmeRa.Views.IPhone.IPhoneMenuOption();
            LoginPageLoder = new ActivityIndicator();

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);

            void Register(string name, Element element)
            {
                nameScope.RegisterName(name, element);
                if (element.StyleId == null)
                    element.StyleId = name;
            }

            Register("lblVIPPoints", lblVIPPoints);
            Register("lblVIPLevel", lblVIPLevel);
            Register("lblJackpot", lblJackpot);
            Register("lblPlayerCount", lblPlayerCount);
            Register("lblTableCount", lblTableCount);
            Register("lblUsername", lblUsername);
            Register("IconShowCashier", IconShowCashier);
            Register("IconNotification", IconNotification);
            Register("CV_AdvertiseBanner", CV_AdvertiseBanner);
            Register("mainGrid2", mainGrid2);
            Register("ImgNoDataFound", ImgNoDataFound);
            Register("TourImg", TourImg);
            Register("TourImg1", TourImg1);
            Register("lblTournaments", lblTournaments);
            Register("img_tourry_expand_collaps", img_tourry_expand_collaps);
            Register("PageLoderParent", PageLoderParent);
            Register("ActPageLoder", ActPageLoder);
            Register("Tournaments_List", Tournaments_List);
            Register("FrameTourn", FrameTourn);
            Register("MenuOption", MenuOption);
            Register("IPhoneMenuOption", IPhoneMenuOption);
            Register("LoginPageLoder", LoginPageLoder);

            void AddTap(View view, EventHandler handler)
            {
                var tap = new TapGestureRecognizer();
                tap.Tapped += handler;
                view.GestureRecognizers.Add(tap);
            }

            var resources = new ResourceDictionary();
            Resources = resources;
            resources.Add("TourneyNameColor", new WelmeRa.UtilityClasses.GameLobbyColorConverter());
            resources.Add("AssignStarImage", new WelmeRa.UtilityClasses.VIPStarImgConverter());
            resources.Add("UTCTimeConverter", new WelmeRa.UtilityClasses.UTCDateTimeToDeviceDateTimeConverterClubMTT());
            resources.Add("InverseBoolConverter", new WelmeRa.UtilityClasses.TournamentsStatusConverterTournament());
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            ControlTemplate = (ControlTemplate)Application.Current.Resources["NavigationBarTemplate"];

            var relativeLayout = new RelativeLayout();
            CompressedLayout.SetIsHeadless(relativeLayout, true);

            var mainGrid = new Grid();
            mainGrid.RowSpacing = 0;
            mainGrid.ColumnSpacing = 0;
            RelativeLayout.SetHeightConstraint(mainGrid, Constraint.RelativeToParent(parent => parent.Height));
            RelativeLayout.SetWidthConstraint(mainGrid, Constraint.RelativeToParent(parent => parent.Width));
            AddTap(mainGrid, OnImageBGTap);
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(14, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(71, GridUnitType.Star) });

            var backgroundImage = new Image();
            backgroundImage.SetBinding(Image.SourceProperty, new Binding(".", source: WelmeRa.UtilityClasses.AnimationCLS.HomeLobbyBG));
            backgroundImage.Aspect = Aspect.Fill;
            Grid.SetRow(backgroundImage, 0);
            Grid.SetRowSpan(backgroundImage, 3);
            Grid.SetColumn(backgroundImage, 0);
            Grid.SetColumnSpan(backgroundImage, 2);
            RelativeLayout.SetWidthConstraint(backgroundImage, Constraint.RelativeToParent(parent => parent.Width));
            RelativeLayout.SetHeightConstraint(backgroundImage, Constraint.RelativeToParent(parent => parent.Height));
            mainGrid.Children.Add(backgroundImage);

            var headerGrid = new Grid();
            headerGrid.ColumnSpacing = 0;
            headerGrid.RowSpacing = 0;
            Grid.SetRow(headerGrid, 0);
            Grid.SetColumn(headerGrid, 0);
            Grid.SetColumnSpan(headerGrid, 2);
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(19, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(19, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(4, GridUnitType.Star) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15, GridUnitType.Star) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(6, GridUnitType.Star) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(12, GridUnitType.Star) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(12, GridUnitType.Star) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(6, GridUnitType.Star) });

            var starBoxImage = new Image();
            Grid.SetRow(starBoxImage, 3);
            Grid.SetRowSpan(starBoxImage, 2);
            Grid.SetColumn(starBoxImage, 1);
            Grid.SetColumnSpan(starBoxImage, 2);
            starBoxImage.Source = "HomeLobbyStarBoxBG.png";
            starBoxImage.Aspect = Aspect.AspectFill;
            starBoxImage.HorizontalOptions = LayoutOptions.StartAndExpand;
            starBoxImage.VerticalOptions = LayoutOptions.StartAndExpand;
            headerGrid.Children.Add(starBoxImage);

            Grid.SetRow(lblVIPPoints, 3);
            Grid.SetRowSpan(lblVIPPoints, 2);
            Grid.SetColumn(lblVIPPoints, 2);
            lblVIPPoints.SetBinding(Label.TextProperty, new Binding("VIPChips", stringFormat: " {0:F0}", source: App.objMainUserViewModel));
            lblVIPPoints.FontSize = 13;
            lblVIPPoints.HorizontalOptions = LayoutOptions.CenterAndExpand;
            lblVIPPoints.TextColor = Color.White;
            lblVIPPoints.VerticalOptions = LayoutOptions.CenterAndExpand;
            headerGrid.Children.Add(lblVIPPoints);

            Grid.SetRow(lblVIPLevel, 3);
            Grid.SetRowSpan(lblVIPLevel, 2);
            Grid.SetColumn(lblVIPLevel, 1);
            lblVIPLevel.SetBinding(Label.TextProperty, new Binding("VIPLevel", source: App.objMainUserViewModel));
            lblVIPLevel.FontSize = 10;
            lblVIPLevel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            lblVIPLevel.TextColor = Color.Black;
            lblVIPLevel.VerticalOptions = LayoutOptions.CenterAndExpand;
            lblVIPLevel.TranslationX = 3.0;
            lblVIPLevel.TranslationY = -2.0;
            lblVIPLevel.FontAttributes = FontAttributes.Bold;
            headerGrid.Children.Add(lblVIPLevel);

            var jackpotImage = new Image();
            Grid.SetRow(jackpotImage, 3);
            Grid.SetRowSpan(jackpotImage, 2);
            Grid.SetColumn(jackpotImage, 4);
            Grid.SetColumnSpan(jackpotImage, 2);
            jackpotImage.Source = "jackpotBG.png";
            jackpotImage.Aspect = Aspect.AspectFill;
            jackpotImage.HorizontalOptions = LayoutOptions.StartAndExpand;
            jackpotImage.VerticalOptions = LayoutOptions.StartAndExpand;
            headerGrid.Children.Add(jackpotImage);

            Grid.SetRow(lblJackpot, 3);
            Grid.SetRowSpan(lblJackpot, 2);
            Grid.SetColumn(lblJackpot, 5);
            lblJackpot.SetBinding(Label.TextProperty, new Binding("BadBeatJackPot", stringFormat: " {0:F2}", source: App.objMainUserViewModel));
            lblJackpot.FontSize = 13;
            lblJackpot.HorizontalOptions = LayoutOptions.CenterAndExpand;
            lblJackpot.TextColor = Color.White;
            lblJackpot.VerticalOptions = LayoutOptions.CenterAndExpand;
            lblJackpot.LineBreakMode = LineBreakMode.NoWrap;
            headerGrid.Children.Add(lblJackpot);

            var onlineStatusImage = new Image();
            Grid.SetRow(onlineStatusImage, 3);
            Grid.SetRowSpan(onlineStatusImage, 2);
            Grid.SetColumn(onlineStatusImage, 7);
            Grid.SetColumnSpan(onlineStatusImage, 2);
            onlineStatusImage.Source = "OnlineStatusBG.png";
            onlineStatusImage.Aspect = Aspect.AspectFill;
            onlineStatusImage.HorizontalOptions = LayoutOptions.StartAndExpand;
            onlineStatusImage.VerticalOptions = LayoutOptions.StartAndExpand;
            headerGrid.Children.Add(onlineStatusImage);

            Grid.SetRow(lblPlayerCount, 3);
            Grid.SetRowSpan(lblPlayerCount, 2);
            Grid.SetColumn(lblPlayerCount, 7);
            lblPlayerCount.SetBinding(Label.TextProperty, new Binding("PlayerCount", stringFormat: " {0}", source: App.objMainUserViewModel));
            lblPlayerCount.FontSize = 13;
            lblPlayerCount.HorizontalOptions = LayoutOptions.CenterAndExpand;
            lblPlayerCount.TextColor = Color.White;
            lblPlayerCount.VerticalOptions = LayoutOptions.CenterAndExpand;
            headerGrid.Children.Add(lblPlayerCount);

            Grid.SetRow(lblTableCount, 3);
            Grid.SetRowSpan(lblTableCount, 2);
            Grid.SetColumn(lblTableCount, 8);
            lblTableCount.SetBinding(Label.TextProperty, new Binding("TableCount", stringFormat: " {0}", source: App.objMainUserViewModel));
            lblTableCount.FontSize = 13;
            lblTableCount.HorizontalOptions = LayoutOptions.CenterAndExpand;
            lblTableCount.TextColor = Color.White;
            lblTableCount.VerticalOptions = LayoutOptions.CenterAndExpand;
            headerGrid.Children.Add(lblTableCount);

            Grid.SetRow(lblUsername, 1);
            Grid.SetRowSpan(lblUsername, 2);
            Grid.SetColumn(lblUsername, 1);
            Grid.SetColumnSpan(lblUsername, 8);
            lblUsername.SetBinding(Label.TextProperty, new Binding("UserEmail", stringFormat: " {0}", source: App.objMainUserViewModel));
            lblUsername.FontSize = 16;
            lblUsername.HorizontalOptions = LayoutOptions.StartAndExpand;
            lblUsername.TextColor = Color.White;
            lblUsername.VerticalOptions = LayoutOptions.CenterAndExpand;
            lblUsername.Margin = new Thickness(0, 0, 0, 2);
            AddTap(lblUsername, OnNickname_Tapped);
            headerGrid.Children.Add(lblUsername);

            Grid.SetRow(IconShowCashier, 1);
            Grid.SetRowSpan(IconShowCashier, 2);
            Grid.SetColumn(IconShowCashier, 7);
            IconShowCashier.Source = "Icon_bank";
            IconShowCashier.IsVisible = false;
            IconShowCashier.WidthRequest = 25;
            IconShowCashier.HeightRequest = 25;
            IconShowCashier.Margin = new Thickness(12, 1, -12, -1);
            IconShowCashier.HorizontalOptions = LayoutOptions.Start;
            IconShowCashier.VerticalOptions = LayoutOptions.CenterAndExpand;
            AddTap(IconShowCashier, OnOpenCashierTapped);
            headerGrid.Children.Add(IconShowCashier);

            Grid.SetRow(IconNotification, 1);
            Grid.SetRowSpan(IconNotification, 2);
            Grid.SetColumn(IconNotification, 8);
            IconNotification.Source = "icon_bell";
            IconNotification.IsVisible = false;
            IconNotification.WidthRequest = 25;
            IconNotification.HeightRequest = 25;
            IconNotification.Margin = new Thickness(-2, 1, 2, -1);
            IconNotification.HorizontalOptions = LayoutOptions.CenterAndExpand;
            IconNotification.VerticalOptions = LayoutOptions.CenterAndExpand;
            AddTap(IconNotification, OnBellTap);
            headerGrid.Children.Add(IconNotification);

            // The gift opens the rewards page; it shows with the bell.
            var giftIcon = new Image();
            giftIcon.StyleId = "IconGift";
            Grid.SetRow(giftIcon, 1);
            Grid.SetRowSpan(giftIcon, 2);
            Grid.SetColumn(giftIcon, 6);
            giftIcon.Source = "icon_gift";
            giftIcon.WidthRequest = 25;
            giftIcon.HeightRequest = 25;
            giftIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisible", source: IconNotification));
            AddTap(giftIcon, OnGiftTap);
            headerGrid.Children.Add(giftIcon);

            mainGrid.Children.Add(headerGrid);

            CV_AdvertiseBanner.IsEnabled = false;
            CV_AdvertiseBanner.HorizontalOptions = LayoutOptions.FillAndExpand;
            CV_AdvertiseBanner.VerticalOptions = LayoutOptions.FillAndExpand;
            Grid.SetRow(CV_AdvertiseBanner, 1);
            Grid.SetColumn(CV_AdvertiseBanner, 0);
            Grid.SetColumnSpan(CV_AdvertiseBanner, 2);
            mainGrid.Children.Add(CV_AdvertiseBanner);

            mainGrid2.RowSpacing = 2;
            mainGrid2.ColumnSpacing = 0;
            Grid.SetRow(mainGrid2, 2);
            mainGrid2.Margin = new Thickness(0, -2, 0, 0);
            Grid.SetColumn(mainGrid2, 0);
            Grid.SetColumnSpan(mainGrid2, 2);
            mainGrid2.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0) });
            mainGrid2.RowDefinitions.Add(new RowDefinition { Height = new GridLength(6, GridUnitType.Star) });
            mainGrid2.RowDefinitions.Add(new RowDefinition { Height = new GridLength(34, GridUnitType.Star) });
            mainGrid2.RowDefinitions.Add(new RowDefinition { Height = new GridLength(6, GridUnitType.Star) });
            mainGrid2.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            mainGrid2.RowDefinitions.Add(new RowDefinition { Height = new GridLength(6, GridUnitType.Star) });
            mainGrid2.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });

            Grid.SetRow(ImgNoDataFound, 2);
            ImgNoDataFound.Source = "Tournament_Coming_Soon";
            ImgNoDataFound.IsVisible = false;
            ImgNoDataFound.HorizontalOptions = LayoutOptions.Center;
            ImgNoDataFound.VerticalOptions = LayoutOptions.Center;
            ImgNoDataFound.WidthRequest = 336;
            ImgNoDataFound.HeightRequest = 110;
            mainGrid2.Children.Add(ImgNoDataFound);

            Grid.SetRow(TourImg, 1);
            TourImg.Aspect = Aspect.Fill;
            TourImg.Opacity = 0;
            TourImg.Source = "HomeTabs";
            TourImg.HorizontalOptions = LayoutOptions.FillAndExpand;
            TourImg.VerticalOptions = LayoutOptions.FillAndExpand;
            AddTap(TourImg, tournament_Expand);
            mainGrid2.Children.Add(TourImg);

            Grid.SetRow(TourImg1, 1);
            TourImg1.Aspect = Aspect.Fill;
            TourImg1.Opacity = 1;
            TourImg1.Source = "HomeTabsOver";
            TourImg1.HorizontalOptions = LayoutOptions.FillAndExpand;
            TourImg1.VerticalOptions = LayoutOptions.FillAndExpand;
            AddTap(TourImg1, tournament_Expand);
            mainGrid2.Children.Add(TourImg1);

            Grid.SetRow(lblTournaments, 1);
            lblTournaments.Text = (string)new WelmeRa.LanguageHelpers.TranslateExtension { Text = "lblHomeLobbyTourney" }.ProvideValue(null);
            lblTournaments.FontSize = 20;
            lblTournaments.TextColor = Color.FromRgb(228, 228, 228);
            lblTournaments.HorizontalOptions = LayoutOptions.Center;
            lblTournaments.VerticalOptions = LayoutOptions.Center;
            lblTournaments.Margin = new Thickness(0, 0, 0, 2);
            AddTap(lblTournaments, tournament_Expand);
            mainGrid2.Children.Add(lblTournaments);

            var tournamentIcon = new Image();
            Grid.SetRow(tournamentIcon, 1);
            tournamentIcon.Source = "icon_tournaments";
            tournamentIcon.WidthRequest = 20;
            tournamentIcon.HorizontalOptions = LayoutOptions.Start;
            tournamentIcon.Margin = new Thickness(7, 0, -7, 0);
            tournamentIcon.VerticalOptions = LayoutOptions.FillAndExpand;
            AddTap(tournamentIcon, tournament_Expand);
            mainGrid2.Children.Add(tournamentIcon);

            Grid.SetRow(img_tourry_expand_collaps, 1);
            img_tourry_expand_collaps.Source = "icon_minus";
            img_tourry_expand_collaps.WidthRequest = 20;
            img_tourry_expand_collaps.HorizontalOptions = LayoutOptions.End;
            img_tourry_expand_collaps.Margin = new Thickness(-7, 0, 7, 0);
            img_tourry_expand_collaps.VerticalOptions = LayoutOptions.FillAndExpand;
            AddTap(img_tourry_expand_collaps, tournament_Expand);
            mainGrid2.Children.Add(img_tourry_expand_collaps);

            PageLoderParent.HorizontalOptions = LayoutOptions.CenterAndExpand;
            PageLoderParent.VerticalOptions = LayoutOptions.CenterAndExpand;
            ActPageLoder.HorizontalOptions = LayoutOptions.Center;
            ActPageLoder.VerticalOptions = LayoutOptions.Center;
            ActPageLoder.Color = Color.White;
            AbsoluteLayout.SetLayoutBounds(ActPageLoder, new Rectangle(0.5, 0.5, 0.25, 0.25));
            AbsoluteLayout.SetLayoutFlags(ActPageLoder, AbsoluteLayoutFlags.All);
            PageLoderParent.Children.Add(ActPageLoder);
            mainGrid2.Children.Add(PageLoderParent);

            Tournaments_List.BackgroundColor = Color.Transparent;
            Grid.SetRow(Tournaments_List, 2);
            Grid.SetRowSpan(Tournaments_List, 4);
            Tournaments_List.IsVisible = false;
            Tournaments_List.SetBinding(ListView.ItemsSourceProperty, "Items");
            Tournaments_List.ItemTapped += Handle_ItemTapped;
            Tournaments_List.IsPullToRefreshEnabled = true;
            Tournaments_List.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
            Tournaments_List.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            Tournaments_List.SeparatorVisibility = SeparatorVisibility.Default;
            Tournaments_List.SeparatorColor = Color.Transparent;
            Tournaments_List.HasUnevenRows = true;
            Tournaments_List.Margin = new Thickness(0, -5, 0, 0);

            var tournamentTemplate = new DataTemplate();
            var templateLoader = new TournamentTemplateLoader();
            templateLoader.parentValues = new object[] { tournamentTemplate, Tournaments_List, mainGrid2, mainGrid, relativeLayout, this };
            templateLoader.root = this;
            ((IDataTemplate)tournamentTemplate).LoadTemplate = templateLoader.LoadDataTemplate;
            Tournaments_List.ItemTemplate = tournamentTemplate;
            mainGrid2.Children.Add(Tournaments_List);

            // The headers of the promotions (row 3) and VIP (row 5) sections; a tap opens the section and folds the others.
            void AddSectionHeader(int row, string text, EventHandler handler)
            {
                var header = new Label { Text = text, FontSize = 20, TextColor = Color.FromRgb(228, 228, 228), HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
                Grid.SetRow(header, row);
                AddTap(header, handler);
                mainGrid2.Children.Add(header);
            }
            AddSectionHeader(3, "Promotions", Promo_Expand);
            AddSectionHeader(5, "VIP", VIP_Expand);

            mainGrid.Children.Add(mainGrid2);

            FrameTourn.IsVisible = false;
            Grid.SetRow(FrameTourn, 0);
            Grid.SetColumn(FrameTourn, 0);
            Grid.SetColumnSpan(FrameTourn, 2);
            Grid.SetRowSpan(FrameTourn, 3);
            FrameTourn.BackgroundColor = Color.FromRgba(7, 8, 10, 153);
            mainGrid.Children.Add(FrameTourn);

            Grid.SetRow(MenuOption, 0);
            Grid.SetRowSpan(MenuOption, 3);
            Grid.SetColumn(MenuOption, 0);
            MenuOption.HorizontalOptions = LayoutOptions.Start;
            MenuOption.VerticalOptions = LayoutOptions.StartAndExpand;
            MenuOption.Margin = new Thickness(0, 0, 0, 50);
            MenuOption.IsVisible = false;
            MenuOption.OnMenuClicked += MenuOption_OnMenuClicked;
            mainGrid.Children.Add(MenuOption);

            Grid.SetRow(IPhoneMenuOption, 0);
            Grid.SetRowSpan(IPhoneMenuOption, 3);
            Grid.SetColumn(IPhoneMenuOption, 0);
            IPhoneMenuOption.HeightRequest = 100;
            IPhoneMenuOption.WidthRequest = 550;
            IPhoneMenuOption.HorizontalOptions = LayoutOptions.Start;
            IPhoneMenuOption.VerticalOptions = LayoutOptions.Start;
            IPhoneMenuOption.IsVisible = false;
            IPhoneMenuOption.OnMenuClicked += MenuOption_OnMenuClicked;
            mainGrid.Children.Add(IPhoneMenuOption);

            Grid.SetRow(LoginPageLoder, 0);
            Grid.SetRowSpan(LoginPageLoder, 3);
            Grid.SetColumn(LoginPageLoder, 0);
            Grid.SetColumnSpan(LoginPageLoder, 2);
            LoginPageLoder.HorizontalOptions = LayoutOptions.Center;
            LoginPageLoder.VerticalOptions = LayoutOptions.Center;
            LoginPageLoder.Color = Color.White;
            LoginPageLoder.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            LoginPageLoder.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
            mainGrid.Children.Add(LoginPageLoder);

            ((System.Collections.Generic.ICollection<View>)relativeLayout.Children).Add(mainGrid);
            Content = relativeLayout;
        }
    }
}
