using System.Linq;
using Xamarin.Forms;
using WelmeRa.UtilityClasses;

namespace WelmeRa.Views.Lobby
{
    /// <summary>The page after login: one tab a lobby page.</summary>
    public class MainTabPage : TabbedPage
    {
        /// <summary>A play-money player has no cashier.</summary>
        public void HideCashierTab()
        {
            if (!ModCommon.IsPlayMoneyUser)
                return;
            foreach (var tab in Children.Where(c => c.StyleId == "TabCashier").ToList())
                Children.Remove(tab);
        }
    }
}
