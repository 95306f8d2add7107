/*
 * A popup page built from compiled XAML whose close handler pops the top entry of the shared popup
 * stack.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelmeRa.Views.Career
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CareerNotice : PopupPage
    {
        public CareerNotice()
        {
            InitializeComponent();
        }
        ////===============================================================
        //// Function to Close Popup page
        ////===============================================================
        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                // The count check means an empty stack is never popped. The pop removes whichever
                // popup is on top, which need not be this one.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync(true);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Returning false leaves the back press unhandled, so the default back behaviour runs.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return false;
        }
    }
}
