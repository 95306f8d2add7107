/*
 * A loading popup that the back button cannot close. A tap dismisses the top popup only while the
 * game table is open, and the page clears IsPageOpen whenever it disappears.
 */
using System;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.UtilityClasses;

namespace WelmeRa.Views.CommanPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingPagePopup : PopupPage
    {
        public bool IsPageOpen;
        public LoadingPagePopup()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The tap pops whatever popup is on top of the stack, which need not be this one. When
        /// ModCommon.IsGameTableOpen is false the tap does nothing, and errors are logged rather
        /// than thrown.
        /// </summary>
        public void OnGridTap(object sender, EventArgs args)
        {
            try
            {
                if (ModCommon.IsGameTableOpen)
                {
                    // The count check keeps PopAsync from being called on an empty stack.
                    if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
                    {
                        Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog($"LoadingPagePopup - OnGridTap {ex.Message} {ex.StackTrace}");
            }
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the back press, so the loader stays up.
            return true;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // This runs on every disappearance, however the popup was dismissed.
            IsPageOpen = false;
        }
    }
}
