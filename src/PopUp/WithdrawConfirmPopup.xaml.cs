/*
 * Lists a withdraw's conditions and offers Confirm and close. Confirm disables its button, awaits
 * the PopupConfirm handler if one is subscribed, and then removes the popup; if an exception is
 * thrown it is logged and the popup stays. Any removal leads to OnDisappearing, which clears
 * IsPageOpen and raises PopupClose, so a confirmed withdraw raises both events.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using TouchEffect.EventArgs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.CocossharpGameTable.POPUPPAGES;

namespace WelmeRa.Views.PopUp
{
    /// <summary>Lists the conditions of a withdraw; Confirm makes the request. Closing, either way, raises PopupClose.</summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WithdrawConfirmPopup : PopupPage
    {
        public bool IsPageOpen;
        public event PopupCloseDelegate PopupConfirm;
        public event PopupCloseDelegate PopupClose;

        public WithdrawConfirmPopup(WithdrawConditionsData ConfirmData)
        {
            InitializeComponent();
            ConditionList.ItemsSource = ConfirmData.ObjWithdrawData;
        }

        private async void OnBtnConfirm(VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {
                ImgConfirm.IsEnabled = false;
                // Awaiting the handler keeps the popup on screen until the request the handler
                // makes has finished.
                if (PopupConfirm != null)
                    await PopupConfirm();
                await PopupNavigation.Instance.RemovePageAsync(this);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error WithdrawConfirmPopup OnBtnConfirm " + ex.Message);
            }
        }

        private void OnBtnClosePopup(object sender, EventArgs args) => PopupNavigation.Instance.RemovePageAsync(this);

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
            // Raised after a confirm as well as after a plain close, so its handler cannot tell
            // the two apart.
            PopupClose?.Invoke();
        }
    }
}
