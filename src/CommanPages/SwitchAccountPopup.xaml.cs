using System;
using System.Linq;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using TouchEffect.EventArgs;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.Lobby;
using WelmeRa.Views.LOGIN;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelmeRa.Views.CommanPages
{
    /// <summary>The menu's exit: asks, then logs the player out and shows the login page, where another account can log in.</summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SwitchAccountPopup : PopupPage
    {
        public SwitchAccountPopup(string FromCase)
        {
            InitializeComponent();
            if (FromCase == "LOGOUT")
                lblBodyMsg.Text = App.objMainUserViewModel.UserEmail + ", do you want to log out?";
        }

        private async void OnBtnYes(VisualElement sender, TouchCompletedEventArgs args)
        {
            ImgYes.IsEnabled = false;
            try
            {
                var vm = App.objMainUserViewModel;
                await vm.SendLogout();
                // The account's open tables close as the active tables page closes one: the app stays, they go with the account.
                foreach (var id in ModCommon.ActiveGameList.Keys.ToList())
                    MessagingCenter.Send<App, string>((App)Application.Current, "CloseTableFromActiveList", id);
                // The login page takes the next login: the last one's tap and busy state go, and so does its password.
                vm.Tapped = false;
                vm.IsBusy = false;
                vm.Password = "";
                await PopupNavigation.Instance.RemovePageAsync(this);
                MainTabPage.UnsubscribeLobby();
                Application.Current.MainPage = new LoginPage(new MainTabPage());
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SwitchAccountPopup-OnBtnYes " + ex.Message);
                ImgYes.IsEnabled = true;
            }
        }

        private void OnBtnNo(VisualElement sender, TouchCompletedEventArgs args) => PopupNavigation.Instance.RemovePageAsync(this);
    }
}
