/*
 * A yes/no popup: Yes raises PopupClose for subscribers and then closes the page, while No and the
 * close button only close it. Closing removes the page from the popup stack only when it is on
 * that stack.
 */
using System;
using System.Linq;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Xaml;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.CocossharpGameTable.POPUPPAGES;

namespace WelmeRa.Views.CommanPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmationPage : PopupPage
    {
        public event PopupCloseDelegate PopupClose;

        public bool IsPageOpen = false;

        public ConfirmationPage()
        {
            InitializeComponent();
        }

        private void OnBtnYes(Xamarin.Forms.VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // If a handler throws, the catch below logs the message and ClosePopup is skipped,
                // so the popup stays open.
                PopupClose?.Invoke();
                ClosePopup();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ConfirmationPage OnBtnYes " + ex.Message);
            }
        }
        private void OnBtnNo(Xamarin.Forms.VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            ClosePopup();
        }

        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            ClosePopup();
        }

        public void ClosePopup()
        {
            try
            {
                // The stack check lets ClosePopup be called more than once without trying to
                // remove a page that is already gone.
                if (PopupNavigation.Instance.PopupStack.Contains(this))
                {
                     PopupNavigation.Instance.RemovePageAsync(this, true);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ConfirmationPage ClosePopup " + ex.Message);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            return false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
            // Clearing Content releases the page's visual tree once it leaves the screen.
            this.Content = null;
        }
    }
}
