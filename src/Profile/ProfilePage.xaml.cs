/*
 * Shows the player's profile, bound to the shared session view model. On each appearance it awaits
 * profile loading on a separate profile view model and logs any failure, so no exception escapes
 * the async void handler. Its taps either go back by popping the modal page or open the password
 * change popup or the account web view.
 */
using System;
using Rg.Plugins.Popup.Services;
using TouchEffect.EventArgs;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Profile;
using WelmeRa.Views.CommanPages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelmeRa.Views.Profile
{
    /// <summary>The player's profile: who they are as the site keeps it, their balance, and the way to change the password.</summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfilePage : ContentPage
    {
        readonly ProfilePageViewModel vm = new ProfilePageViewModel();

        public ProfilePage()
        {
            BindingContext = App.objMainUserViewModel;
            InitializeComponent();
        }

        /// <summary>
        /// This is async void, so an exception here would reach no caller; the catch below logs it
        /// instead.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                await vm.GetProfileData();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ProfilePage-OnAppearing " + ex.Message);
            }
        }

        private void OnBackTapped(object sender, EventArgs args) => Navigation.PopModalAsync();

        private void OnChangePassword(VisualElement sender, TouchCompletedEventArgs args) => PopupNavigation.Instance.PushAsync(new Changepassword());

        private void OnMyAccount(VisualElement sender, TouchCompletedEventArgs args) => PopupNavigation.Instance.PushAsync(new ProfileWebView("MyAccount"));
    }
}
