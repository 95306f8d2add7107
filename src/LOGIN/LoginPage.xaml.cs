using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.ViewModels.Lobby;
using WelmeRa.Views.IPhone;
using WelmeRa.Views.Lobby;

namespace WelmeRa.Views.LOGIN
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        private readonly Page lobbyPage;

        /// <summary>Logs the player in with the session view model and shows LobbyPage once the server accepts.</summary>
        public LoginPage(Page LobbyPage)
        {
            lobbyPage = LobbyPage;
            MainUserViewModel vm = App.objMainUserViewModel;
            BindingContext = vm;
            vm.OpenGameLobby = () => Device.BeginInvokeOnMainThread(() => Application.Current.MainPage = lobbyPage);
            vm.InvalidLoginMsg = (msg) => Device.BeginInvokeOnMainThread(() => lblMessage.Text = msg);
            vm.DisplayAdminMessages = (msg) => vm.ShowToast(msg);
            vm.HideCashierTab = () => Device.BeginInvokeOnMainThread(() => (lobbyPage as MainTabPage)?.HideCashierTab());
            vm.ShowLoading = (show) => vm.IsBusy = show;
            InitializeComponent();
        }

        /// <summary>The register link opens the registration page over the login.</summary>
        private void OnRegisterClick(object sender, EventArgs args) => Navigation.PushModalAsync(new IPhoneRegister());
    }
}
