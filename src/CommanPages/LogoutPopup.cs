/*
 * Shows a modal popup explaining why the session ended, with text chosen by the caller's case
 * string. On the Yes tap it sends a logout through the shared user view model, drops message
 * subscriptions, then closes the app through a platform service on the main thread. Yes stays
 * disabled while this runs, and the back button cannot dismiss the popup.
 */
using System;
using WelmeRa.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.Models;
using System.Diagnostics;
using Xamarin.Essentials;
using WelmeRa.Views.ActionButton;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Enums;

namespace WelmeRa.Views.CommanPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LogoutPopup : PopupPage
    {
        public LogoutPopup(string FromCase)
        {
            BindingContext = this;
            InitializeComponent();

            try
            {
                // Any case other than "LOGOUT" or "KICKED" keeps the label text declared in XAML.
                switch (FromCase)
                {
                    case "LOGOUT":
                        lblLogoutBodyMsg.Text = "Logged in elsewhere";
                        break;
                    case "KICKED":
                        // A failure reading the shared view model here is only logged, and the
                        // popup still opens.
                        lblLogoutBodyMsg.Text = App.objMainUserViewModel.UserEmail + ", You are kicked by our administrator.";
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("ERROR LogoutPopup switch CMD=" + FromCase + "  MESSAGE : " + ex.Message + " ,STACK TRACE : " + ex.StackTrace);
            }
        }
        private async void OnBtnYes(Xamarin.Forms.VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            DisableButton(true);
            try
            {
                await App.objMainUserViewModel.SendLogout();
                ModCommon.UnsubscribeMessage();
                // If no ICloseApplication is registered, nothing closes and IsDirectLogin stays
                // unchanged.
                Device.BeginInvokeOnMainThread(() =>
                {
                    ICloseApplication closer = DependencyService.Get<ICloseApplication>();
                    if (closer != null)
                    {
                        App.objMainUserViewModel.IsDirectLogin = false;
                        closer.closeApplication();
                    }
                });
                // Runs right after the close is queued, not after it completes.
                DisableButton(false);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("ERROR LogoutPopup OnBtnYes MESSAGE : " + ex.Message + " ,STACK TRACE : " + ex.StackTrace);
                DisableButton(false);
            }
        }
        public void DisableButton(bool IsDisable)
        {
            if (IsDisable)
                ImgYes.IsEnabled = false;
            else
                ImgYes.IsEnabled = true;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Content = null;
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the back press so the popup stays open.
            return true;
        }
    }
}
