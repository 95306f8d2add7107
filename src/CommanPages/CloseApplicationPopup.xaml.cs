/*
 * Shows a confirmation popup for quitting the app. The yes handler logs out from the server,
 * unsubscribes messages, closes the socket connection and then asks a platform service to close
 * the application, while the no and close handlers pop the top popup. The yes button is disabled
 * while the logout sequence runs and re-enabled when it finishes. When the popup disappears, its
 * open flag and its content are cleared.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using WelmeRa.UtilityClasses;
using WelmeRa.Models;

namespace WelmeRa.Views.CommanPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]  
    public partial class CloseApplicationPopup : PopupPage
    {
        /// <summary>
        /// Reset to false whenever the popup disappears.
        /// </summary>
        public bool IsPageOpen;
        public CloseApplicationPopup()
        {
            // The binding context is set before InitializeComponent, so XAML bindings resolve
            // against this page's own members.
            this.BindingContext = this;
            InitializeComponent();
            
        }

        /// <summary>
        /// BUTTON FOR DISCONNECT FROM SERVER OR CLOSE APPLICATION
        /// </summary>
        private async void OnBtnYes(VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // Disabling the yes image first keeps a second tap from starting another logout
                // while the await is pending.
                DisableButton(true);

                // A failed logout, unsubscribe or socket close is only logged, so the handler
                // still goes on to close the application.
                try
                {
                    await App.objMainUserViewModel.SendLogout();
                    ModCommon.UnsubscribeMessage();
                    App.objMainUserViewModel.CloseSocketConnection();
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog(string.Format("ERROR CloseApplicationPopup OnBtnYes MESSAGE : {0} ,STACK TRACE : {1}", ex.Message, ex.StackTrace));                    
                }

                // If no platform implementation is registered, the application stays open and only
                // the button is re-enabled.
                ICloseApplication closeApplication = Xamarin.Forms.DependencyService.Get<ICloseApplication>();
                if (closeApplication != null)
                {
                    closeApplication.closeApplication();
                }

                DisableButton(false);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CloseApplicationPopup OnBtnYes " + ex.Message);
            }
        }

        /// <summary>
        /// BUTTON FOR CLOSE POPUP
        /// </summary>
        private void OnBtnNo(VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            ClosePopup();
        }

        /// <summary>
        /// BUTTON FOR CLOSE POPUP
        /// </summary>
        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            ClosePopup();
        }

        /// <summary>
        /// FUNCTION FOR CLOSE POPUP
        /// </summary>
        public void ClosePopup()
        {
            try
            {
                // The pop happens only when the popup stack is not empty; PopAsync is not awaited,
                // so this method returns before the pop completes.
                if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CloseApplicationPopup ClosePopup " + ex.Message);
            }
        }

        /// <summary>
        /// FUNCTION FOR DISABLE BUTTON
        /// </summary>
        public void DisableButton(bool IsDisable)
        {
            try
            {
                if (IsDisable)
                {
                    ImgYes.IsEnabled = false;
                }
                else
                {
                    ImgYes.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CloseApplicationPopup DisableButton " + ex.Message);
            }
        }

        /// <summary>
        /// F0R BACK BUTTON
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // Returns false without calling the base implementation, so the back press is reported
            // as not handled.
            return false;
        }

        /// <summary>
        ///  FUNCTION FOR CHILD PAGE OPEN OR CLOSE
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
            // Dropping the content releases the visual tree, so this instance would show empty if
            // pushed again.
            this.Content = null;
        }
    }
}
