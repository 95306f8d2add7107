/*
 * Shows a contact popup with the app version and a support address that depends on whether the
 * user plays for play money. The tap handlers build a mail or web Uri and hand its string to
 * openURL, which opens it through the device and ignores any failure. Closing pops the top popup
 * only if one is open.
 */
using System;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using WelmeRa.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelmeRa.Views.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactPopup : PopupPage
    {

        public ContactPopup()
        {
            // Must run first, because it creates the named labels set on the next lines.
            InitializeComponent();
            lblVersionNumber.Text = "V " + ModCommon.CurrentVersion;
            ModCommon.TraceLog("Height= " + App.DisplayScreenHeight.ToString() + " Width= " + App.DisplayScreenWidth.ToString() + " Density= " + App.DSF.ToString() + " ScaleX= " + App.DisplayScaleX.ToString() + " ScaleY= " + App.DisplayScaleY.ToString() + " BarHeight= " + App.BarHeight.ToString());

            // Uses the same IsPlayMoneyUser test as onTapMail, so the shown address matches the
            // one the mail link opens.
            lblPokerEmail.Text = ModCommon.IsPlayMoneyUser ? "info@cardroom.example" : "care@cardroom.example";

        }

        void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                // Checking the count keeps the pop from running when no popup is on the stack.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync(true);
                }
            }
            catch (Exception ex)
            {

            }


        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Dropping the content after the page leaves the screen means this same instance would
            // show nothing if displayed again, since the constructor does not rebuild it.
            Content = null;

        }
        private void onTapMail(object sender, EventArgs args)
        {
            try
            {
                Uri url;
                if (ModCommon.IsPlayMoneyUser)
                {
                    url = new Uri("mailto:info@cardroom.example");
                }
                else
                {
                    url = new Uri("mailto:care@cardroom.example");
                }
                openURL(url.ToString());
            }
            catch (Exception ex)
            {

            }



        }
        private void onTapFB(object sender, EventArgs args)
        {
            try
            {
                Uri url = new Uri("https://www.facebook.com/WelmeRa/");
                openURL(url.ToString());
            }
            catch (Exception ex)
            {

            }


        }
        private void onTapTwitter(object sender, EventArgs args)
        {
            try
            {
                Uri url = new Uri("https://twitter.com/WelmeRa");
                openURL(url.ToString());
            }
            catch (Exception ex)
            {

            }


        }
        private void openURL(string url)
        {
            try
            {
                Device.OpenUri(new Uri(url));
            }
            catch
            {

            }


        }
        protected override bool OnBackButtonPressed()
        {

            // Returning false leaves the back press to the default handling.
            return false;
        }
    }
}
