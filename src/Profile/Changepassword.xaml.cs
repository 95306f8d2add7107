using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using TouchEffect.EventArgs;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Profile;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelmeRa.Views.Profile
{
    /// <summary>The password change: an OTP sent to the player's mobile, the current password and the new one twice.</summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Changepassword : PopupPage
    {
        readonly ProfilePageViewModel vm = new ProfilePageViewModel();

        public Changepassword()
        {
            BindingContext = vm;
            InitializeComponent();
        }

        private void OnBtnClosePopup(object sender, EventArgs args) => PopupNavigation.Instance.RemovePageAsync(this);

        private void CancelHandle_TouchCompleted(VisualElement sender, TouchCompletedEventArgs args) => PopupNavigation.Instance.RemovePageAsync(this);

        /// <summary>The eye beside a password shows it, or hides it again.</summary>
        private static void ShowPassword(Image EyeOn, Image EyeOff, Entry Password)
        {
            Password.IsPassword = !Password.IsPassword;
            EyeOn.Opacity = Password.IsPassword ? 1 : 0;
            EyeOff.Opacity = Password.IsPassword ? 0 : 1;
        }

        private void OnTapCurrentPass(object sender, EventArgs args) => ShowPassword(EyeOn, EyeOff, EntryCurrentPass);

        private void OnTapNewpass(object sender, EventArgs args) => ShowPassword(EyeOn1, EyeOff1, EntryNewpass);

        private void OnTapConpass(object sender, EventArgs args) => ShowPassword(EyeOn2, EyeOff2, EntryConpass);

        private void Newpass_TextChanged(object sender, TextChangedEventArgs e) => vm.SetPasswordStrength(e.NewTextValue);

        /// <summary>Save: the popup closes once the password is changed; otherwise the player is told why and it stays.</summary>
        private async void UpdatePassword(VisualElement sender, TouchCompletedEventArgs args)
        {
            lblSaveButton.IsEnabled = false;
            try
            {
                if (await vm.ChangePassword())
                    await PopupNavigation.Instance.RemovePageAsync(this);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Changepassword-UpdatePassword " + ex.Message);
            }
            lblSaveButton.IsEnabled = true;
        }
    }
}
