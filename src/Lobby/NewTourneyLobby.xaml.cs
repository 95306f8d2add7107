/*
 * Builds the tournament lobby page in code: a chip and VIP-star header, game-type tabs, and two
 * tourney lists.
 */
namespace WelmeRa.Views.Lobby {
    using Xamarin.Forms;
    using System;
    using Xamarin.Forms.Xaml;
    using Xamarin.Forms.Internals;
    
    
    public partial class NewTourneyLobby : global::Xamarin.Forms.ContentPage {
        
        /// <summary>
        /// The two-column grid list starts visible, while the single-column list starts hidden.
        /// </summary>
        private void InitializeComponent() {
            var tourneyNameColor = new global::WelmeRa.UtilityClasses.GameLobbyColorConverter();
            var assignStarImage = new global::WelmeRa.UtilityClasses.VIPStarImgConverter();
            var assignRImage = new global::WelmeRa.UtilityClasses.ConvertTourmentRImage();
            var utcTimeConverter = new global::WelmeRa.UtilityClasses.UTCDateTimeToDeviceDateTimeConverterClubMTT();
            var assignLate = new global::WelmeRa.UtilityClasses.ConvertTourmentLateImage();
            var setTourneyHeaderImage = new global::WelmeRa.UtilityClasses.TourneyListHeaderImageFromURL();
            var inverseBoolConverter = new global::WelmeRa.UtilityClasses.TournamentsStatusConverterTournament();
            var startTimeVisibility = new global::WelmeRa.UtilityClasses.StartTimeVisibility();
            var resources = new ResourceDictionary();

            var relativeLayout = new global::MR.Gestures.RelativeLayout();
            var mainGrid = new Grid();
            var backgroundImage = new Image();
            var headerGrid = new Grid();
            var playChipsField = new Image();
            var tourneyChipsField = new Image();
            var playChipsLabel = new Label();
            var tourneyChipsLabel = new Label();
            var usernameLabel = new Label();
            var starStack = new StackLayout();
            var starImage1 = new Image();
            var starImage2 = new Image();
            var starImage3 = new Image();
            var starImage4 = new Image();
            var starImage5 = new Image();
            var tabGrid = new Grid();
            var allGamesImage = new Image();
            var allGamesOverImage = new Image();
            var texasImage = new Image();
            var texasOverImage = new Image();
            var omahaImage = new Image();
            var omahaOverImage = new Image();
            var filterImage = new Image();
            var listTemplate = new DataTemplate();
            var tourneyList = new ListView(ListViewCachingStrategy.RecycleElementAndDataTemplate);
            var flowTemplate = new DataTemplate();
            var tourneyFlowList = new global::DLToolkit.Forms.Controls.FlowListView();
            var pageLoader = new ActivityIndicator();
            var frameTourn = new BoxView();
            var noDataImage = new Image();
            var tourneyFilters = new global::WelmeRa.Views.Menu.TourneyFilters();
            var menuOption = new global::WelmeRa.Views.Menu.MenuOption();
            var iphoneMenuOption = new global::WelmeRa.Views.IPhone.IPhoneMenuOption();
            var gestureLabel = new global::WelmeRa.NativeControls.NativeLabel();
            var swipeDownIcon = new Image();

            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            void Register(string name, Element element) {
                nameScope.RegisterName(name, element);
                if (element.StyleId == null) {
                    element.StyleId = name;
                }
            }
            Register("ContentPageLobby", this);
            Register("MainGrid", mainGrid);
            Register("lblPlayChips", playChipsLabel);
            Register("lblTourneyChips", tourneyChipsLabel);
            Register("lblUsername", usernameLabel);
            Register("star1", starImage1);
            Register("star2", starImage2);
            Register("star3", starImage3);
            Register("star4", starImage4);
            Register("star5", starImage5);
            Register("BtnAllGames", allGamesImage);
            Register("BtnAllGames_Over", allGamesOverImage);
            Register("BtnTexas", texasImage);
            Register("BtnTexas_Over", texasOverImage);
            Register("BtnOmaha", omahaImage);
            Register("BtnOmaha_Over", omahaOverImage);
            Register("BtnFilter", filterImage);
            Register("TourneyList1", tourneyList);
            Register("TourneyList2", tourneyFlowList);
            Register("ActPageLoder", pageLoader);
            Register("FrameTourn", frameTourn);
            Register("ImgNoDataFound", noDataImage);
            Register("TourneyFilterOption", tourneyFilters);
            Register("MenuOption", menuOption);
            Register("IPhoneMenuOption", iphoneMenuOption);
            Register("lblGeastureLable", gestureLabel);
            Register("IconSwipeDownGesture", swipeDownIcon);

            ContentPageLobby = this;
            MainGrid = mainGrid;
            lblPlayChips = playChipsLabel;
            lblTourneyChips = tourneyChipsLabel;
            lblUsername = usernameLabel;
            star1 = starImage1;
            star2 = starImage2;
            star3 = starImage3;
            star4 = starImage4;
            star5 = starImage5;
            BtnAllGames = allGamesImage;
            BtnAllGames_Over = allGamesOverImage;
            BtnTexas = texasImage;
            BtnTexas_Over = texasOverImage;
            BtnOmaha = omahaImage;
            BtnOmaha_Over = omahaOverImage;
            BtnFilter = filterImage;
            TourneyList1 = tourneyList;
            TourneyList2 = tourneyFlowList;
            ActPageLoder = pageLoader;
            FrameTourn = frameTourn;
            ImgNoDataFound = noDataImage;
            TourneyFilterOption = tourneyFilters;
            MenuOption = menuOption;
            IPhoneMenuOption = iphoneMenuOption;
            lblGeastureLable = gestureLabel;
            IconSwipeDownGesture = swipeDownIcon;

            Resources = resources;
            resources.Add("TourneyNameColor", tourneyNameColor);
            resources.Add("AssignStarImage", assignStarImage);
            resources.Add("AssignRImage", assignRImage);
            resources.Add("UTCTimeConverter", utcTimeConverter);
            resources.Add("AssignLate", assignLate);
            resources.Add("SetTourneyHeaderImage", setTourneyHeaderImage);
            resources.Add("InverseBoolConverter", inverseBoolConverter);
            resources.Add("StartTimeVisibility", startTimeVisibility);

            SetValue(global::Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            Title = (string)new global::WelmeRa.LanguageHelpers.TranslateExtension { Text = "TabTourney" }.ProvideValue(null);
            ControlTemplate = (ControlTemplate)Application.Current.Resources["NavigationBarTemplate"];

            relativeLayout.Rotated += new System.EventHandler<global::MR.Gestures.RotateEventArgs>(this.Cell_Rotated);

            // Main grid
            mainGrid.RowSpacing = 0d;
            mainGrid.ColumnSpacing = 0d;
            RelativeLayout.SetHeightConstraint(mainGrid, Constraint.RelativeToParent(parent => parent.Height));
            RelativeLayout.SetWidthConstraint(mainGrid, Constraint.RelativeToParent(parent => parent.Width));
            var backgroundTap = new TapGestureRecognizer();
            backgroundTap.Tapped += this.OnImageBGTap;
            mainGrid.GestureRecognizers.Add(backgroundTap);
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(8, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80, GridUnitType.Star) });

            // Background
            backgroundImage.SetBinding(Image.SourceProperty, new Binding(".", source: global::WelmeRa.UtilityClasses.AnimationCLS.GameLobbyBG));
            backgroundImage.Aspect = Aspect.Fill;
            Grid.SetRow(backgroundImage, 0);
            Grid.SetRowSpan(backgroundImage, 4);
            Grid.SetColumn(backgroundImage, 0);
            Grid.SetColumnSpan(backgroundImage, 3);
            RelativeLayout.SetWidthConstraint(backgroundImage, Constraint.RelativeToParent(parent => parent.Width));
            RelativeLayout.SetHeightConstraint(backgroundImage, Constraint.RelativeToParent(parent => parent.Height));
            mainGrid.Children.Add(backgroundImage);

            // Header with chips, user name and VIP stars
            headerGrid.ColumnSpacing = 0d;
            headerGrid.RowSpacing = 0d;
            Grid.SetRow(headerGrid, 0);
            Grid.SetColumn(headerGrid, 0);
            Grid.SetColumnSpan(headerGrid, 3);
            headerGrid.Margin = new Thickness(0, 2, 0, -2);
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(8, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(42.5, GridUnitType.Star) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(42.5, GridUnitType.Star) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });

            Grid.SetColumn(playChipsField, 1);
            Grid.SetRow(playChipsField, 1);
            playChipsField.Source = "textfieldplaychips";
            playChipsField.WidthRequest = 255d;
            playChipsField.HeightRequest = 40d;
            playChipsField.Aspect = Aspect.Fill;
            playChipsField.HorizontalOptions = LayoutOptions.FillAndExpand;
            playChipsField.VerticalOptions = LayoutOptions.FillAndExpand;
            headerGrid.Children.Add(playChipsField);

            Grid.SetColumn(tourneyChipsField, 1);
            Grid.SetRow(tourneyChipsField, 3);
            tourneyChipsField.Source = "textfieldtourneychis";
            tourneyChipsField.WidthRequest = 255d;
            tourneyChipsField.HeightRequest = 40d;
            tourneyChipsField.Aspect = Aspect.Fill;
            tourneyChipsField.HorizontalOptions = LayoutOptions.FillAndExpand;
            tourneyChipsField.VerticalOptions = LayoutOptions.FillAndExpand;
            headerGrid.Children.Add(tourneyChipsField);

            Grid.SetRow(playChipsLabel, 1);
            Grid.SetColumn(playChipsLabel, 1);
            playChipsLabel.SetBinding(Label.TextProperty, new Binding("PlayerPlayChip", source: App.objMainUserViewModel));
            playChipsLabel.FontSize = 11d;
            playChipsLabel.Margin = new Thickness(100, 0, 0, 0);
            playChipsLabel.HorizontalOptions = LayoutOptions.Start;
            playChipsLabel.TextColor = Color.FromRgba(161, 17, 22, 255);
            playChipsLabel.VerticalOptions = LayoutOptions.Center;
            headerGrid.Children.Add(playChipsLabel);

            Grid.SetRow(tourneyChipsLabel, 3);
            Grid.SetColumn(tourneyChipsLabel, 1);
            tourneyChipsLabel.SetBinding(Label.TextProperty, new Binding("PlayerTourneyChips", source: App.objMainUserViewModel));
            tourneyChipsLabel.FontSize = 11d;
            tourneyChipsLabel.Margin = new Thickness(100, 0, 0, 0);
            tourneyChipsLabel.HorizontalOptions = LayoutOptions.Start;
            tourneyChipsLabel.TextColor = Color.FromRgba(161, 17, 22, 255);
            tourneyChipsLabel.VerticalOptions = LayoutOptions.Center;
            headerGrid.Children.Add(tourneyChipsLabel);

            Grid.SetRow(usernameLabel, 1);
            Grid.SetColumn(usernameLabel, 3);
            usernameLabel.SetBinding(Label.TextProperty, new Binding("UserEmail", source: App.objMainUserViewModel));
            usernameLabel.FontSize = 15d;
            usernameLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            usernameLabel.TextColor = Color.White;
            usernameLabel.VerticalOptions = LayoutOptions.StartAndExpand;
            var nicknameTap = new TapGestureRecognizer();
            nicknameTap.Tapped += this.OnNickname_Tapped;
            usernameLabel.GestureRecognizers.Add(nicknameTap);
            headerGrid.Children.Add(usernameLabel);

            starStack.Orientation = StackOrientation.Horizontal;
            Grid.SetRow(starStack, 3);
            Grid.SetColumn(starStack, 3);
            starStack.Margin = new Thickness(10, -5, -10, 0);
            starStack.Spacing = 3d;
            starStack.HorizontalOptions = LayoutOptions.CenterAndExpand;
            starStack.VerticalOptions = LayoutOptions.StartAndExpand;
            var starImages = new[] { starImage1, starImage2, starImage3, starImage4, starImage5 };
            for (int index = 0; index < starImages.Length; index++) {
                var starImage = starImages[index];
                starImage.SetBinding(Image.SourceProperty, new Binding("VIPLevel", converter: assignStarImage, converterParameter: (index + 1).ToString(), source: App.objMainUserViewModel));
                starImage.WidthRequest = 15d;
                starImage.HeightRequest = 15d;
                starImage.VerticalOptions = LayoutOptions.CenterAndExpand;
                starImage.HorizontalOptions = LayoutOptions.CenterAndExpand;
                starStack.Children.Add(starImage);
            }
            headerGrid.Children.Add(starStack);
            mainGrid.Children.Add(headerGrid);

            // Game type tabs
            tabGrid.ColumnSpacing = 0d;
            tabGrid.RowSpacing = 0d;
            Grid.SetRow(tabGrid, 2);
            Grid.SetColumn(tabGrid, 0);
            Grid.SetColumnSpan(tabGrid, 3);
            tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(8, GridUnitType.Star) });
            tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            tabGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(37) });

            void AddTab(Image tabImage, string source, double? opacity, int column, EventHandler tapped) {
                tabImage.Source = source;
                if (opacity.HasValue) {
                    tabImage.Opacity = opacity.Value;
                }
                Grid.SetRow(tabImage, 0);
                Grid.SetColumn(tabImage, column);
                tabImage.Aspect = Aspect.Fill;
                var tabTap = new TapGestureRecognizer();
                tabTap.Tapped += tapped;
                tabImage.GestureRecognizers.Add(tabTap);
                tabGrid.Children.Add(tabImage);
            }
            AddTab(allGamesImage, "btnAll_1", 0d, 1, this.OnAllTab_Tapped);
            AddTab(allGamesOverImage, "btnAll_2", 1d, 1, this.OnAllTab_Tapped);
            AddTab(texasImage, "btnTexas1", 1d, 2, this.OnBtnTexasTab_Tapped);
            AddTab(texasOverImage, "btnTexas2", 0d, 2, this.OnBtnTexasTab_Tapped);
            AddTab(omahaImage, "btnOmaha_1", 1d, 3, this.OnBtnOmahaTab_Tapped);
            AddTab(omahaOverImage, "btnOmaha_2", 0d, 3, this.OnBtnOmahaTab_Tapped);
            AddTab(filterImage, "btnGameFilter_1", null, 4, this.OnBtnTourneyFilter_Tapped);
            mainGrid.Children.Add(tabGrid);

            // Tournament list view
            tourneyList.BackgroundColor = Color.Transparent;
            Grid.SetRow(tourneyList, 3);
            Grid.SetColumn(tourneyList, 0);
            Grid.SetColumnSpan(tourneyList, 3);
            tourneyList.IsVisible = false;
            tourneyList.SetBinding(ListView.ItemsSourceProperty, "Items");
            tourneyList.IsPullToRefreshEnabled = true;
            tourneyList.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
            tourneyList.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            tourneyList.ItemTapped += new System.EventHandler<ItemTappedEventArgs>(this.Handle_ItemTapped);
            tourneyList.SeparatorVisibility = SeparatorVisibility.Default;
            tourneyList.SeparatorColor = Color.Transparent;
            tourneyList.HasUnevenRows = true;
            tourneyList.Margin = new Thickness(0, -5, 0, 0);
            var listTemplateLoader = new ListTemplateLoader();
            listTemplateLoader.parentValues = new object[] { listTemplate, tourneyList, mainGrid, relativeLayout, this };
            listTemplateLoader.root = this;
            ((IDataTemplate)listTemplate).LoadTemplate = new System.Func<object>(listTemplateLoader.LoadDataTemplate);
            tourneyList.ItemTemplate = listTemplate;
            mainGrid.Children.Add(tourneyList);

            // Tournament grid view
            tourneyFlowList.BackgroundColor = Color.Transparent;
            Grid.SetRow(tourneyFlowList, 3);
            Grid.SetColumn(tourneyFlowList, 0);
            Grid.SetColumnSpan(tourneyFlowList, 3);
            tourneyFlowList.IsVisible = true;
            tourneyFlowList.SeparatorVisibility = SeparatorVisibility.None;
            tourneyFlowList.HasUnevenRows = true;
            tourneyFlowList.SetValue(global::DLToolkit.Forms.Controls.FlowListView.FlowColumnCountProperty, (int?)2);
            tourneyFlowList.FlowItemTapped += new System.EventHandler<ItemTappedEventArgs>(this.Handle_ItemTapped);
            tourneyFlowList.IsPullToRefreshEnabled = true;
            tourneyFlowList.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
            tourneyFlowList.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            var flowTemplateLoader = new FlowTemplateLoader();
            flowTemplateLoader.parentValues = new object[] { flowTemplate, tourneyFlowList, mainGrid, relativeLayout, this };
            flowTemplateLoader.root = this;
            ((IDataTemplate)flowTemplate).LoadTemplate = new System.Func<object>(flowTemplateLoader.LoadDataTemplate);
            tourneyFlowList.SetValue(global::DLToolkit.Forms.Controls.FlowListView.FlowColumnTemplateProperty, flowTemplate);
            mainGrid.Children.Add(tourneyFlowList);

            // Busy indicator
            Grid.SetRow(pageLoader, 0);
            Grid.SetRowSpan(pageLoader, 4);
            Grid.SetColumn(pageLoader, 0);
            Grid.SetColumnSpan(pageLoader, 3);
            pageLoader.HorizontalOptions = LayoutOptions.Center;
            pageLoader.VerticalOptions = LayoutOptions.Center;
            pageLoader.Color = Color.White;
            pageLoader.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            pageLoader.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
            mainGrid.Children.Add(pageLoader);

            // Dimming overlay
            frameTourn.IsVisible = false;
            Grid.SetRow(frameTourn, 0);
            Grid.SetColumn(frameTourn, 0);
            Grid.SetColumnSpan(frameTourn, 3);
            Grid.SetRowSpan(frameTourn, 4);
            frameTourn.BackgroundColor = Color.FromRgba(7, 8, 10, 153);
            mainGrid.Children.Add(frameTourn);

            // No data placeholder
            Grid.SetRow(noDataImage, 3);
            Grid.SetColumn(noDataImage, 0);
            Grid.SetColumnSpan(noDataImage, 3);
            noDataImage.Source = "NoDataFound";
            noDataImage.IsVisible = false;
            noDataImage.WidthRequest = 336d;
            noDataImage.HeightRequest = 110d;
            noDataImage.HorizontalOptions = LayoutOptions.Center;
            noDataImage.VerticalOptions = LayoutOptions.Center;
            mainGrid.Children.Add(noDataImage);

            // Filter panel
            Grid.SetRow(tourneyFilters, 3);
            tourneyFilters.HeightRequest = 700d;
            Grid.SetColumn(tourneyFilters, 1);
            Grid.SetColumnSpan(tourneyFilters, 2);
            tourneyFilters.HorizontalOptions = LayoutOptions.End;
            tourneyFilters.VerticalOptions = LayoutOptions.StartAndExpand;
            tourneyFilters.IsVisible = false;
            tourneyFilters.ItemClicked_Reset += new System.EventHandler(this.ItemClicked_Reset);
            tourneyFilters.Margin = new Thickness(0, -10, 0, 10);
            mainGrid.Children.Add(tourneyFilters);

            // Menus
            Grid.SetRow(menuOption, 0);
            Grid.SetRowSpan(menuOption, 4);
            Grid.SetColumn(menuOption, 0);
            Grid.SetColumnSpan(menuOption, 2);
            menuOption.HorizontalOptions = LayoutOptions.Start;
            menuOption.VerticalOptions = LayoutOptions.Start;
            menuOption.Margin = new Thickness(0, 0, 0, 50);
            menuOption.IsVisible = false;
            menuOption.OnMenuClicked += new global::WelmeRa.Views.Menu.GlobalMenunDelegate(this.MenuOption_OnMenuClicked);
            mainGrid.Children.Add(menuOption);

            Grid.SetRow(iphoneMenuOption, 0);
            Grid.SetRowSpan(iphoneMenuOption, 4);
            Grid.SetColumn(iphoneMenuOption, 0);
            Grid.SetColumnSpan(iphoneMenuOption, 2);
            iphoneMenuOption.HeightRequest = 100d;
            iphoneMenuOption.WidthRequest = 550d;
            iphoneMenuOption.HorizontalOptions = LayoutOptions.Start;
            iphoneMenuOption.VerticalOptions = LayoutOptions.Start;
            iphoneMenuOption.IsVisible = false;
            iphoneMenuOption.OnMenuClicked += new global::WelmeRa.Views.Menu.GlobalMenunDelegate(this.MenuOption_OnMenuClicked);
            mainGrid.Children.Add(iphoneMenuOption);

            // Swipe-down hint
            Grid.SetRow(gestureLabel, 3);
            Grid.SetColumn(gestureLabel, 0);
            Grid.SetColumnSpan(gestureLabel, 3);
            gestureLabel.Text = "Drag down to change view";
            gestureLabel.TextColor = Color.White;
            gestureLabel.FontSize = 15d;
            gestureLabel.Margin = new Thickness(0, -150, 0, 0);
            gestureLabel.HorizontalTextAlignment = TextAlignment.Center;
            gestureLabel.VerticalTextAlignment = TextAlignment.Center;
            gestureLabel.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleGestureAnimation");
            mainGrid.Children.Add(gestureLabel);

            Grid.SetRow(swipeDownIcon, 3);
            Grid.SetColumn(swipeDownIcon, 0);
            Grid.SetColumnSpan(swipeDownIcon, 3);
            swipeDownIcon.Source = "Navigator_DragDown.png";
            swipeDownIcon.WidthRequest = 120d;
            swipeDownIcon.HeightRequest = 120d;
            swipeDownIcon.HorizontalOptions = LayoutOptions.Center;
            swipeDownIcon.VerticalOptions = LayoutOptions.Center;
            swipeDownIcon.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleGestureAnimation");
            mainGrid.Children.Add(swipeDownIcon);

            ((System.Collections.Generic.ICollection<View>)relativeLayout.Children).Add(mainGrid);
            Content = relativeLayout;
        }
    }
}
