#pragma warning disable 1591

using DLToolkit.Forms.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using WelmeRa.LanguageHelpers;
using WelmeRa.NativeControls;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.Menu;

namespace WelmeRa.Views.Lobby {
    
    
    public partial class NewGameLobby : global::Xamarin.Forms.ContentPage, global::System.IDisposable {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            var tableNameColor = new GameLobbyColorConverter();
            var assignStarImage = new VIPStarImgConverter();
            var dictToImage = new ConverterDict2Img();
            var pageResources = new ResourceDictionary();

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
            var star1Image = new Image();
            var star2Image = new Image();
            var star3Image = new Image();
            var star4Image = new Image();
            var star5Image = new Image();
            var tabGrid = new Grid();
            var allGamesImage = new Image();
            var texasGamesImage = new Image();
            var ploGamesImage = new Image();
            var filterGamesImage = new Image();
            var gameTableList = new ListView(ListViewCachingStrategy.RecycleElement);
            var gameTableList2 = new FlowListView();
            var frameTest = new BoxView();
            var noDataFoundImage = new Image();
            var filterOption = new MainLobbyFilters();
            var menuOption = new global::WelmeRa.Views.Menu.MenuOption();
            var iPhoneMenuOption = new global::WelmeRa.Views.IPhone.IPhoneMenuOption();
            var pageLoader = new ActivityIndicator();
            var gestureLabel = new NativeLabel();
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
            Register("BackgroungBG", backgroundImage);
            Register("lblPlayChips", playChipsLabel);
            Register("lblTourneyChips", tourneyChipsLabel);
            Register("lblUsername", usernameLabel);
            Register("star1", star1Image);
            Register("star2", star2Image);
            Register("star3", star3Image);
            Register("star4", star4Image);
            Register("star5", star5Image);
            Register("BtnAllGames", allGamesImage);
            Register("BtnTexasGames", texasGamesImage);
            Register("BtnPLOGames", ploGamesImage);
            Register("BtnFilterGames", filterGamesImage);
            Register("GameTableList", gameTableList);
            Register("GameTableList2", gameTableList2);
            Register("FrameTest", frameTest);
            Register("lblGameLobbyNoDataFound", noDataFoundImage);
            Register("FilterOption", filterOption);
            Register("MenuOption", menuOption);
            Register("IPhoneMenuOption", iPhoneMenuOption);
            Register("ActPageLoder", pageLoader);
            Register("lblGeastureLable", gestureLabel);
            Register("IconSwipeDownGesture", swipeDownIcon);

            this.ContentPageLobby = this;
            this.MainGrid = mainGrid;
            this.BackgroungBG = backgroundImage;
            this.lblPlayChips = playChipsLabel;
            this.lblTourneyChips = tourneyChipsLabel;
            this.lblUsername = usernameLabel;
            this.star1 = star1Image;
            this.star2 = star2Image;
            this.star3 = star3Image;
            this.star4 = star4Image;
            this.star5 = star5Image;
            this.BtnAllGames = allGamesImage;
            this.BtnTexasGames = texasGamesImage;
            this.BtnPLOGames = ploGamesImage;
            this.BtnFilterGames = filterGamesImage;
            this.GameTableList = gameTableList;
            this.GameTableList2 = gameTableList2;
            this.FrameTest = frameTest;
            this.lblGameLobbyNoDataFound = noDataFoundImage;
            this.FilterOption = filterOption;
            this.MenuOption = menuOption;
            this.IPhoneMenuOption = iPhoneMenuOption;
            this.ActPageLoder = pageLoader;
            this.lblGeastureLable = gestureLabel;
            this.IconSwipeDownGesture = swipeDownIcon;

            // Page
            Resources = pageResources;
            pageResources.Add("TableNameColor", tableNameColor);
            pageResources.Add("AssignStarImage", assignStarImage);
            pageResources.Add("ConverterDict2Img", dictToImage);
            BackgroundColor = Color.FromRgba(7, 8, 10, 153);
            global::Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(this, true);
            var titleTranslation = new TranslateExtension { Text = "TabGames" };
            Title = (string)((global::Xamarin.Forms.Xaml.IMarkupExtension)titleTranslation).ProvideValue(null);
            ControlTemplate = (ControlTemplate)Application.Current.Resources["NavigationBarTemplate"];

            relativeLayout.Rotated += Cell_Rotated;

            // Main grid
            mainGrid.RowSpacing = 0;
            mainGrid.ColumnSpacing = 0;
            RelativeLayout.SetWidthConstraint(mainGrid, Constraint.RelativeToParent(parent => parent.Width));
            RelativeLayout.SetHeightConstraint(mainGrid, Constraint.RelativeToParent(parent => parent.Height));
            var mainGridTap = new TapGestureRecognizer();
            mainGridTap.Tapped += OnImageBGTap;
            mainGrid.GestureRecognizers.Add(mainGridTap);
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(8, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80, GridUnitType.Star) });

            // Background
            backgroundImage.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.GameLobbyBG));
            backgroundImage.Aspect = Aspect.Fill;
            Grid.SetRow(backgroundImage, 0);
            Grid.SetRowSpan(backgroundImage, 4);
            Grid.SetColumn(backgroundImage, 0);
            Grid.SetColumnSpan(backgroundImage, 3);
            RelativeLayout.SetWidthConstraint(backgroundImage, Constraint.RelativeToParent(parent => parent.Width));
            RelativeLayout.SetHeightConstraint(backgroundImage, Constraint.RelativeToParent(parent => parent.Height));
            mainGrid.Children.Add(backgroundImage);

            // Header with chips, nickname and VIP stars
            headerGrid.ColumnSpacing = 0;
            headerGrid.RowSpacing = 0;
            Grid.SetRow(headerGrid, 0);
            Grid.SetColumn(headerGrid, 0);
            Grid.SetColumnSpan(headerGrid, 3);
            headerGrid.Margin = new Thickness(0, 2, 0, -2);
            var headerTap = new TapGestureRecognizer();
            headerTap.Tapped += OnImageBGTap;
            headerGrid.GestureRecognizers.Add(headerTap);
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

            Grid.SetRow(playChipsField, 1);
            Grid.SetColumn(playChipsField, 1);
            playChipsField.Source = "textfieldplaychips";
            playChipsField.WidthRequest = 255;
            playChipsField.HeightRequest = 40;
            playChipsField.Aspect = Aspect.Fill;
            playChipsField.HorizontalOptions = LayoutOptions.FillAndExpand;
            playChipsField.VerticalOptions = LayoutOptions.FillAndExpand;
            headerGrid.Children.Add(playChipsField);

            Grid.SetRow(tourneyChipsField, 3);
            Grid.SetColumn(tourneyChipsField, 1);
            tourneyChipsField.Source = "textfieldtourneychis";
            tourneyChipsField.WidthRequest = 255;
            tourneyChipsField.HeightRequest = 40;
            tourneyChipsField.Aspect = Aspect.Fill;
            tourneyChipsField.HorizontalOptions = LayoutOptions.FillAndExpand;
            tourneyChipsField.VerticalOptions = LayoutOptions.FillAndExpand;
            headerGrid.Children.Add(tourneyChipsField);

            Grid.SetRow(playChipsLabel, 1);
            Grid.SetColumn(playChipsLabel, 1);
            playChipsLabel.SetBinding(Label.TextProperty, new Binding("PlayerPlayChip", source: App.objMainUserViewModel));
            playChipsLabel.FontSize = 11;
            playChipsLabel.Margin = new Thickness(100, 0, 0, 0);
            playChipsLabel.HorizontalOptions = LayoutOptions.Start;
            playChipsLabel.TextColor = Color.FromRgb(161, 17, 22);
            playChipsLabel.VerticalOptions = LayoutOptions.Center;
            headerGrid.Children.Add(playChipsLabel);

            Grid.SetRow(tourneyChipsLabel, 3);
            Grid.SetColumn(tourneyChipsLabel, 1);
            tourneyChipsLabel.SetBinding(Label.TextProperty, new Binding("PlayerTourneyChips", source: App.objMainUserViewModel));
            tourneyChipsLabel.FontSize = 11;
            tourneyChipsLabel.Margin = new Thickness(100, 0, 0, 0);
            tourneyChipsLabel.HorizontalOptions = LayoutOptions.Start;
            tourneyChipsLabel.TextColor = Color.FromRgb(161, 17, 22);
            tourneyChipsLabel.VerticalOptions = LayoutOptions.Center;
            headerGrid.Children.Add(tourneyChipsLabel);

            Grid.SetRow(usernameLabel, 1);
            Grid.SetColumn(usernameLabel, 3);
            usernameLabel.SetBinding(Label.TextProperty, new Binding("UserEmail", source: App.objMainUserViewModel));
            usernameLabel.FontSize = 15;
            usernameLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            usernameLabel.TextColor = Color.White;
            usernameLabel.VerticalOptions = LayoutOptions.StartAndExpand;
            var nicknameTap = new TapGestureRecognizer();
            nicknameTap.Tapped += OnNickname_Tapped;
            usernameLabel.GestureRecognizers.Add(nicknameTap);
            headerGrid.Children.Add(usernameLabel);

            starStack.Orientation = StackOrientation.Horizontal;
            Grid.SetRow(starStack, 3);
            Grid.SetColumn(starStack, 3);
            starStack.Margin = new Thickness(10, -5, -10, 0);
            starStack.Spacing = 3;
            starStack.HorizontalOptions = LayoutOptions.CenterAndExpand;
            starStack.VerticalOptions = LayoutOptions.StartAndExpand;

            void AddStar(Image star, string level) {
                star.SetBinding(Image.SourceProperty, new Binding("VIPLevel", converter: assignStarImage, converterParameter: level, source: App.objMainUserViewModel));
                star.WidthRequest = 15;
                star.HeightRequest = 15;
                star.VerticalOptions = LayoutOptions.CenterAndExpand;
                star.HorizontalOptions = LayoutOptions.CenterAndExpand;
                starStack.Children.Add(star);
            }
            AddStar(star1Image, "1");
            AddStar(star2Image, "2");
            AddStar(star3Image, "3");
            AddStar(star4Image, "4");
            AddStar(star5Image, "5");
            headerGrid.Children.Add(starStack);
            mainGrid.Children.Add(headerGrid);

            // Game type tabs
            tabGrid.ColumnSpacing = 0;
            tabGrid.RowSpacing = 0;
            Grid.SetRow(tabGrid, 2);
            Grid.SetColumn(tabGrid, 0);
            Grid.SetColumnSpan(tabGrid, 3);
            var tabGridTap = new TapGestureRecognizer();
            tabGridTap.Tapped += OnImageBGTap;
            tabGrid.GestureRecognizers.Add(tabGridTap);
            tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(8, GridUnitType.Star) });
            tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            tabGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(37) });

            void AddTab(Image tab, string sourcePath, int column, System.EventHandler tapped) {
                tab.SetBinding(Image.SourceProperty, new Binding(sourcePath));
                Grid.SetRow(tab, 0);
                Grid.SetColumn(tab, column);
                tab.Aspect = Aspect.Fill;
                var tabTap = new TapGestureRecognizer();
                tabTap.Tapped += tapped;
                tab.GestureRecognizers.Add(tabTap);
                tabGrid.Children.Add(tab);
            }
            AddTab(allGamesImage, "ImageAllSource", 1, OnTabAll_Tapped);
            AddTab(texasGamesImage, "ImageTexasSource", 2, OnTabTexas_Tapped);
            AddTab(ploGamesImage, "ImagePLOSource", 3, OnTabPLO_Tapped);
            AddTab(filterGamesImage, "ImageFilterSource", 4, OnTabFilter_Tapped);
            mainGrid.Children.Add(tabGrid);

            // Table list
            gameTableList.BackgroundColor = Color.Transparent;
            Grid.SetRow(gameTableList, 3);
            Grid.SetColumn(gameTableList, 0);
            Grid.SetColumnSpan(gameTableList, 3);
            gameTableList.IsVisible = true;
            gameTableList.IsPullToRefreshEnabled = true;
            gameTableList.SetBinding(ListView.IsRefreshingProperty, new Binding("IsRefreshing"));
            gameTableList.SetBinding(ListView.RefreshCommandProperty, new Binding("FlowListRefreshCommand"));
            gameTableList.ItemTapped += Handle_ItemTapped;
            gameTableList.SeparatorVisibility = SeparatorVisibility.Default;
            gameTableList.SeparatorColor = Color.Transparent;
            gameTableList.HasUnevenRows = true;
            var listTemplateLoader = new NewGameLobby.ListTemplateLoader();
            var listTemplate = new DataTemplate(listTemplateLoader.LoadDataTemplate);
            listTemplateLoader.parentValues = new object[] { listTemplate, gameTableList, mainGrid, relativeLayout, this };
            listTemplateLoader.root = this;
            gameTableList.ItemTemplate = listTemplate;
            mainGrid.Children.Add(gameTableList);

            // Table grid
            gameTableList2.BackgroundColor = Color.Transparent;
            Grid.SetRow(gameTableList2, 3);
            Grid.SetColumn(gameTableList2, 0);
            Grid.SetColumnSpan(gameTableList2, 3);
            gameTableList2.IsVisible = false;
            gameTableList2.SeparatorVisibility = SeparatorVisibility.Default;
            gameTableList2.HasUnevenRows = true;
            gameTableList2.SetValue(FlowListView.FlowColumnCountProperty, new int?(2));
            gameTableList2.FlowItemTapped += Handle_ItemTapped;
            var flowTemplateLoader = new NewGameLobby.FlowTemplateLoader();
            var flowTemplate = new DataTemplate(flowTemplateLoader.LoadDataTemplate);
            flowTemplateLoader.parentValues = new object[] { flowTemplate, gameTableList2, mainGrid, relativeLayout, this };
            flowTemplateLoader.root = this;
            gameTableList2.SetValue(FlowListView.FlowColumnTemplateProperty, flowTemplate);
            mainGrid.Children.Add(gameTableList2);

            // Dimming overlay
            frameTest.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBGFrameVisible"));
            Grid.SetRow(frameTest, 0);
            Grid.SetColumn(frameTest, 0);
            Grid.SetColumnSpan(frameTest, 3);
            Grid.SetRowSpan(frameTest, 4);
            frameTest.BackgroundColor = Color.FromRgba(7, 8, 10, 153);
            mainGrid.Children.Add(frameTest);

            // No data icon
            Grid.SetRow(noDataFoundImage, 3);
            Grid.SetColumn(noDataFoundImage, 0);
            Grid.SetColumnSpan(noDataFoundImage, 3);
            noDataFoundImage.Source = "NoDataFound";
            noDataFoundImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsShowNoDataFoundIcon"));
            noDataFoundImage.WidthRequest = 218;
            noDataFoundImage.HeightRequest = 100;
            noDataFoundImage.HorizontalOptions = LayoutOptions.Center;
            noDataFoundImage.VerticalOptions = LayoutOptions.Center;
            mainGrid.Children.Add(noDataFoundImage);

            // Filter panel
            Grid.SetRow(filterOption, 3);
            filterOption.HeightRequest = 500;
            Grid.SetColumn(filterOption, 1);
            Grid.SetColumnSpan(filterOption, 2);
            filterOption.HorizontalOptions = LayoutOptions.End;
            filterOption.VerticalOptions = LayoutOptions.StartAndExpand;
            filterOption.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFilterVisible"));
            filterOption.ItemClicked_Reset += ItemClicked_Reset;
            filterOption.Margin = new Thickness(0, -10, 0, 10);
            mainGrid.Children.Add(filterOption);

            // Menus
            Grid.SetRow(menuOption, 0);
            Grid.SetRowSpan(menuOption, 4);
            Grid.SetColumn(menuOption, 0);
            Grid.SetColumnSpan(menuOption, 2);
            menuOption.HorizontalOptions = LayoutOptions.Start;
            menuOption.VerticalOptions = LayoutOptions.Start;
            menuOption.Margin = new Thickness(0, 0, 0, 50);
            menuOption.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsMenuVisible"));
            menuOption.OnMenuClicked += MenuOption_OnMenuClicked;
            mainGrid.Children.Add(menuOption);

            Grid.SetRow(iPhoneMenuOption, 0);
            Grid.SetRowSpan(iPhoneMenuOption, 4);
            Grid.SetColumn(iPhoneMenuOption, 0);
            iPhoneMenuOption.HeightRequest = 100;
            iPhoneMenuOption.WidthRequest = 550;
            iPhoneMenuOption.HorizontalOptions = LayoutOptions.Start;
            iPhoneMenuOption.VerticalOptions = LayoutOptions.Start;
            iPhoneMenuOption.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsIPhoneMenuVisible"));
            iPhoneMenuOption.OnMenuClicked += MenuOption_OnMenuClicked;
            mainGrid.Children.Add(iPhoneMenuOption);

            // Loading indicator
            Grid.SetRow(pageLoader, 3);
            Grid.SetColumn(pageLoader, 0);
            Grid.SetColumnSpan(pageLoader, 3);
            pageLoader.HorizontalOptions = LayoutOptions.Center;
            pageLoader.VerticalOptions = LayoutOptions.Center;
            pageLoader.Color = Color.White;
            pageLoader.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsBusy"));
            pageLoader.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBusy"));
            mainGrid.Children.Add(pageLoader);

            // Drag-down hint
            Grid.SetRow(gestureLabel, 3);
            Grid.SetColumn(gestureLabel, 0);
            Grid.SetColumnSpan(gestureLabel, 3);
            gestureLabel.Text = "Drag down to change view";
            gestureLabel.TextColor = Color.White;
            gestureLabel.FontSize = 15;
            gestureLabel.Margin = new Thickness(0, -150, 0, 0);
            gestureLabel.HorizontalTextAlignment = TextAlignment.Center;
            gestureLabel.VerticalTextAlignment = TextAlignment.Center;
            gestureLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisibleGestureAnimation"));
            mainGrid.Children.Add(gestureLabel);

            Grid.SetRow(swipeDownIcon, 3);
            Grid.SetColumn(swipeDownIcon, 0);
            Grid.SetColumnSpan(swipeDownIcon, 3);
            swipeDownIcon.Source = "Navigator_DragDown.png";
            swipeDownIcon.WidthRequest = 120;
            swipeDownIcon.HeightRequest = 120;
            swipeDownIcon.HorizontalOptions = LayoutOptions.Center;
            swipeDownIcon.VerticalOptions = LayoutOptions.Center;
            swipeDownIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisibleGestureAnimation"));
            mainGrid.Children.Add(swipeDownIcon);

            ((System.Collections.Generic.ICollection<View>)relativeLayout.Children).Add(mainGrid);
            Content = relativeLayout;
        }
    }
}
