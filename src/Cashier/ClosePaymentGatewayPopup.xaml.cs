/*
 * A yes/no confirmation popup: each button and the close handler remove the page from the popup
 * stack through ClosePopup, and only the yes button then raises PopupClose. ClosePopup does
 * nothing unless IsPageOpen is true. OnDisappearing clears that flag and the page content.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Multilingual;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using TouchEffect.EventArgs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.CocossharpGameTable.POPUPPAGES;

namespace WelmeRa.Views.Cashier
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClosePaymentGatewayPopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// ClosePopup removes the page only while this is true; OnDisappearing resets it, so later
        /// close calls do nothing.
        /// </summary>
        public bool IsPageOpen;
        
        public ClosePaymentGatewayPopup ()
        {
            InitializeComponent ();
        }

        async void OnBtnYes (VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {
                // ClosePopup logs its own exceptions, so PopupClose still fires after a removal
                // that failed.
                await ClosePopup();

                PopupClose?.Invoke();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClosePaymentGatewayPopup OnBtnYes " + ex.Message);
            }
        }

        async void OnBtnNo (VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {
                await ClosePopup();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClosePaymentGatewayPopup OnBtnNo " + ex.Message);
            }
        }

        async void OnBtnClosePopup (object sender, EventArgs args)
        {
            await ClosePopup ();
        }

        /// <summary>
        /// Removal needs both the flag and stack membership, so repeated taps never remove the page
        /// twice. Errors are logged, not rethrown.
        /// </summary>
        public async Task ClosePopup()
        {
            try
            {
                //If the tapped popup page is in navigation stack 
                if(IsPageOpen)
                    if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Contains(this))
                    {
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.RemovePageAsync(this);
                    }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClosePaymentGatewayPopup-ClosePopup " + ex.Message);
            }
        }

        protected override bool OnBackButtonPressed ()
        {
            return false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
            // Dropping Content after the page hides leaves this instance blank if it is shown
            // again.
            Content = null;
        }

        public event PopupCloseDelegate PopupClose;
    }
}
