using System.Linq;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.Cashier;
using WelmeRa.Views.CommanPages;

namespace WelmeRa.Views.Lobby
{
    /// <summary>The page after login: one tab a lobby page.</summary>
    public class MainTabPage : TabbedPage
    {
        /// <summary>The cashier tab is made once the player is in, since it loads the player's data.</summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (!ModCommon.IsPlayMoneyUser && !Children.Any(c => c.StyleId == "TabCashier"))
                Children.Add(new CashierHomePage("DASHBOARD") { Title = "Cashier", StyleId = "TabCashier" });
            // The side menu, on a tab of its own until the home lobby hosts it; on its own page it has nothing to close.
            if (!Children.Any(c => c.StyleId == "TabMenu"))
            {
                var menu = new Menu.MenuOption();
                menu.OnMenuClicked += IsOpen => { };
                Children.Add(new ContentPage { Title = "Menu", StyleId = "TabMenu", Content = menu });
            }
        }

        /// <summary>A play-money player has no cashier.</summary>
        public void HideCashierTab()
        {
            if (!ModCommon.IsPlayMoneyUser)
                return;
            foreach (var tab in Children.Where(c => c.StyleId == "TabCashier").ToList())
                Children.Remove(tab);
        }

        /// <summary>Back on the lobby asks whether to close the app.</summary>
        protected override bool OnBackButtonPressed()
        {
            PopupNavigation.Instance.PushAsync(new CloseApplicationPopup());
            return true;
        }
    }
}
