using System.Linq;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.Cashier;
using WelmeRa.Views.CommanPages;
using WelmeRa.Views.Home;

namespace WelmeRa.Views.Lobby
{
    /// <summary>The page after login: one tab a lobby page.</summary>
    public class MainTabPage : TabbedPage
    {
        /// <summary>The home lobby is the first tab: it waits for the login to load the player's figures. The ring-game
        /// lobby, the tournament lobby and the active tables follow.</summary>
        public MainTabPage()
        {
            Children.Add(new HomeLobby { Title = "Home" });
            Children.Add(new NewGameLobby());
            Children.Add(new NewTourneyLobby());
            Children.Add(new ActiveTablePage());
        }

        /// <summary>The cashier tab is made once the player is in, since it loads the player's data.</summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (!ModCommon.IsPlayMoneyUser && !Children.Any(c => c.StyleId == "TabCashier"))
                Children.Add(new CashierHomePage("DASHBOARD") { Title = "Cashier", StyleId = "TabCashier" });
        }

        /// <summary>A play-money player has no cashier.</summary>
        public void HideCashierTab()
        {
            if (!ModCommon.IsPlayMoneyUser)
                return;
            foreach (var tab in Children.Where(c => c.StyleId == "TabCashier").ToList())
                Children.Remove(tab);
        }

        /// <summary>The lobby's pages stop taking the app's messages, so that a new lobby alone takes the next login's.</summary>
        public static void UnsubscribeLobby()
        {
            MessagingCenter.Unsubscribe<App>(Application.Current, "LoadValuesAfterLogin");
            MessagingCenter.Unsubscribe<App>(Application.Current, "SetMenuOptionTabActive");
            MessagingCenter.Unsubscribe<App, object>(Application.Current, "ShowTableFromActiveList");
            MessagingCenter.Unsubscribe<App>(Application.Current, "ActiveTableList");
            MessagingCenter.Unsubscribe<App>(Application.Current, "ActiveTableListAndCount");
            MessagingCenter.Unsubscribe<App, Models.TournamentInfo>(Application.Current, "AddTourneyWatcherTables");
            MessagingCenter.Unsubscribe<App, string>(Application.Current, "RemoveTourneyWatcherTables");
        }

        /// <summary>Back on the lobby asks whether to close the app.</summary>
        protected override bool OnBackButtonPressed()
        {
            PopupNavigation.Instance.PushAsync(new CloseApplicationPopup());
            return true;
        }
    }
}
