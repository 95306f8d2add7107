/*
 * Builds the application. It stores the device screen metrics and the session view model in static
 * fields, registers shared templates and converters, restores player notes and picks the first
 * page. It also answers app-wide MessagingCenter messages with common popups. The first page is
 * the login, holding a tabbed lobby to switch to, unless the stored language setting asks for the
 * language page first. OnStart connects the session socket once defaults have loaded, and sleep
 * and resume are broadcast as messages.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Lobby;
using WelmeRa.Views.CommanPages;
using WelmeRa.Views.Lobby;
using WelmeRa.Views.LOGIN;

namespace WelmeRa
{
    public partial class App : Application
    {
        public static MainUserViewModel objMainUserViewModel;
        public static double DisplayScreenWidth;
        public static double DisplayScreenHeight;
        public static double DSF;
        public static double DisplayScaleX;
        public static double DisplayScaleY;
        public static double BarHeight;
        public static Models.SharedModel sharedModel = new Models.SharedModel();
        /// <summary>The game tables the player opened.</summary>
        public static Views.GameTables.GameTabsPage gameTabesContentPage;

        private PopupPage noInternetPopup;

        public App()
        {
            // Must be set before MainPage is created, because LoginPage's constructor takes this
            // instance as its binding context.
            objMainUserViewModel = new MainUserViewModel();
            // This is the size in pixels; the scaled values are in device-independent units. For
            // example, a 1080-pixel width with a DSF of 3 gives a scaled width of 360.
            DisplayScreenWidth = Device.Info.PixelScreenSize.Width;
            DisplayScreenHeight = Device.Info.PixelScreenSize.Height;
            DSF = Device.Info.ScalingFactor;
            DisplayScaleX = Device.Info.ScaledScreenSize.Width;
            DisplayScaleY = Device.Info.ScaledScreenSize.Height;
            // Assigns a new dictionary, so anything already in Resources is dropped.
            // AddHandHistoryConverters runs afterwards and adds its converters to this one.
            Resources = new ResourceDictionary
            {
                // The payment gateway page's frame: a title bar over the page.
                { "NavigationBarPaymentGateway", new ControlTemplate(() => new StackLayout
                    {
                        Spacing = 0,
                        Children =
                        {
                            new Label { Text = "Payment", FontSize = 18, Padding = 10, TextColor = Color.White, BackgroundColor = Color.FromHex("#1D1D1D") },
                            new ContentPresenter { VerticalOptions = LayoutOptions.FillAndExpand }
                        }
                    }) },
                // The lobby pages' frame: the menu button over the page.
                { "NavigationBarTemplate", new ControlTemplate(() => new StackLayout
                    {
                        Spacing = 0,
                        Children = { MenuButton(), new ContentPresenter { VerticalOptions = LayoutOptions.FillAndExpand } }
                    }) },
                { "StartTimeVisibility", new StartTimeVisibility() }
            };
            // The texts come in the player's language, which a first start, or a player who asked for it, chooses first.
            Plugin.Multilingual.CrossMultilingual.Current.CurrentCultureInfo = new System.Globalization.CultureInfo(SettingsImplementationChanges.Lang);
            AddHandHistoryConverters();
            // The stored notes are JSON keyed by a long id. If deserializing yields null, an empty
            // dictionary is used instead, so ObjPlayerNote is not null after this line.
            SettingsImplementationChanges.ObjPlayerNote = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<long, Models.PlayerNoteDetails>>(SettingsImplementationChanges.PlayerNoteData)
                ?? new System.Collections.Generic.Dictionary<long, Models.PlayerNoteDetails>();
            // Only the exact string "NO" skips the language page; any other value, including null,
            // shows it first.
            MainPage = SettingsImplementationChanges.ShowLangPopup == "NO" ? new LoginPage(new MainTabPage()) : new NavigationPage(new Views.Profile.LanguagePageIOS("App"));
            // Subscribed in the constructor, so the handlers are in place before OnStart opens the
            // socket.
            SubscribeMessages();
            ModCommon.ImplemultiTable = new ObjInvokeGameTable();
            gameTabesContentPage = new Views.GameTables.GameTabsPage();
        }

        /// <summary>The session view model's messages that the app answers with its common pages.</summary>
        private void SubscribeMessages()
        {
            MessagingCenter.Subscribe<App, string>(this, "UpdateAppVesion", (sender, mode) =>
                Device.BeginInvokeOnMainThread(() => PopupNavigation.Instance.PushAsync(new UpdateAppVersion(mode))));
            MessagingCenter.Subscribe<App, string>(this, "ShowLogoutPage", (sender, fromCase) =>
                Device.BeginInvokeOnMainThread(() => PopupNavigation.Instance.PushAsync(new LogoutPopup(fromCase))));
            MessagingCenter.Subscribe<App>(this, "AddNoInternetConnection", (sender) =>
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The field is the only record that a popup is showing. This check keeps
                    // repeated no-connection messages from stacking popups.
                    if (noInternetPopup == null)
                    {
                        // Background taps do not close it, so only the remove message takes it
                        // away.
                        noInternetPopup = new PopupPage { Content = new NoInternetView(), CloseWhenBackgroundIsClicked = false };
                        PopupNavigation.Instance.PushAsync(noInternetPopup);
                    }
                }));
            MessagingCenter.Subscribe<App>(this, "RemoveNoInternetConnection", (sender) =>
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (noInternetPopup != null)
                    {
                        PopupNavigation.Instance.RemovePageAsync(noInternetPopup);
                        // Cleared so that the next lost connection shows a new popup.
                        noInternetPopup = null;
                    }
                }));
            // The player is leaving: no more balance requests on the closing socket.
            MessagingCenter.Subscribe<App>(this, "CloseApplication", (sender) => ModCommon.CreditInfoTimer?.Stop());
            // The menu's replayer row and the table's menu ask for the hand replayer's filter.
            MessagingCenter.Subscribe<App, string[]>(this, "OPENVISUALIZERFILTER", (sender, args) =>
                Device.BeginInvokeOnMainThread(() => PopupNavigation.Instance.PushAsync(new Views.CocossharpGameTable.POPUPPAGES.SelectHandForVisualizer())));
        }

        /// <summary>The hand history's rows look their converters up in the app's resources.</summary>
        private void AddHandHistoryConverters()
        {
            // One instance is registered under two keys, so rows that look up either key share it.
            var cards = new HandVisualizerWinCards();
            Resources.Add("HHFaceCards", cards);
            Resources.Add("cardConverter", cards);
            Resources.Add("HHGameStatus", new HandGameStatus());
            Resources.Add("HHHidePreflop", new HandHidePreflop());
            Resources.Add("HHHandStrength", new HandStrengthVisibility());
            // The same converter type is registered twice, and the two entries differ only in
            // Prefix.
            Resources.Add("HHPlayerPosition", new HandHistoryIcon { Prefix = "HHPosition_" });
            Resources.Add("HHPlayerAction", new HandHistoryIcon { Prefix = "HHAction_" });
            Resources.Add("HHWinnerTextColor", new HandWinnerTextColor());
        }

        protected override async void OnStart()
        {
            objMainUserViewModel.GetMyIP();
            objMainUserViewModel.GetVersion();
            // The login button sends on this socket, so it is opened before the first tap.
            await ModCommon.LoadDefaults();
            // Runs only after LoadDefaults has completed, because of the await above.
            objMainUserViewModel.ConnectToSocket();
        }

        /// <summary>Opens the side menu of the lobby page on show, or closes it.</summary>
        private View MenuButton()
        {
            var button = new Image { Source = "icon_menu", StyleId = "BtnMenu", HeightRequest = 30, HorizontalOptions = LayoutOptions.Start };
            var tap = new TapGestureRecognizer();
            // Broadcast with App as the sender type, so whichever page subscribes to it handles
            // it. MainTabPage.UnsubscribeLobby removes those subscriptions.
            tap.Tapped += (sender, args) => MessagingCenter.Send(this, "SetMenuOptionTabActive");
            button.GestureRecognizers.Add(tap);
            return button;
        }

        protected override void OnSleep()
        {
            // MessagingCenter matches the sender type, so only subscriptions made with Application
            // as the sender receive this, not those made with App.
            MessagingCenter.Send<Application>(this, "PauseMessage");
        }

        protected override void OnResume()
        {
            // Sent with the same Application sender type as PauseMessage, so the same kind of
            // subscriber receives both.
            MessagingCenter.Send<Application>(this, "ResumeMessage");
        }
    }
}
