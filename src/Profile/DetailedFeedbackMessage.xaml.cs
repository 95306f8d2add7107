/*
 * Shows one feedback entry in a popup. The constructor copies the passed object's detail type and
 * message into a new profile view model bound to the page, and the close button pops the top popup
 * if one is open.
 */
using System;
using Rg.Plugins.Popup.Pages;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Profile;
using WelmeRa.Views.Profile;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelmeRa.Views.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailedFeedbackMessage : PopupPage
    {
        ProfilePageViewModel vm = new ProfilePageViewModel();
        public DetailedFeedbackMessage(dynamic obj)
        {
            BindingContext = vm;
            InitializeComponent();
            // Because obj is dynamic, a missing FeedbackTypeDetail or Message member throws only
            // at runtime.
            vm.FeedbackType = obj.FeedbackTypeDetail;
            vm.FeedbackMessage = obj.Message;
        }
        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                // Calls PopAsync only when the popup stack is not empty.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync(true);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tournament-OnBtnClosePopup " + ex.Message);
            }
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning false leaves the back press unhandled, so the default back handling runs.
            return false;
        }
     
    }
}
