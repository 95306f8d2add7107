/*
 * Sends the player's feedback through a profile view model. The popup closes only when
 * SendFeedBack reports success; on failure or an exception it stays open. The submit button is
 * disabled for the duration of the request and enabled again afterwards in every case.
 */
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
    /// <summary>The menu's feedback: the player writes to the site, and can read what was sent before.</summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SendFeedback : PopupPage
    {
        readonly ProfilePageViewModel vm = new ProfilePageViewModel();

        public SendFeedback()
        {
            BindingContext = vm;
            InitializeComponent();
        }

        private async void OnSubmit(VisualElement sender, TouchCompletedEventArgs args)
        {
            LblSubmitButton.IsEnabled = false;
            try
            {
                if (await vm.SendFeedBack())
                    await PopupNavigation.Instance.RemovePageAsync(this);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SendFeedback-OnSubmit " + ex.Message);
            }
            // Also reached after a success, when the popup has already been removed.
            LblSubmitButton.IsEnabled = true;
        }

        /// <summary>
        /// The history opens on top of this popup, which stays beneath it.
        /// </summary>
        private void OnFeedbackHistory(VisualElement sender, TouchCompletedEventArgs args) => PopupNavigation.Instance.PushAsync(new FeedbackRecordList());

        private void OnBtnClosePopup(object sender, EventArgs args) => PopupNavigation.Instance.RemovePageAsync(this);
    }
}
