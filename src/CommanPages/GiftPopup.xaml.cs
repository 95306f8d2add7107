/*
 * A popup page that shows a title and loads a web link into a WebView. The constructor starts the
 * load without awaiting it: the WebView first shows a blank dark page, then switches to the link
 * after one second. Closing removes this page from the popup stack, and disappearing detaches its
 * content.
 */
using System;
using System.Threading.Tasks;

using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Services;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.UtilityClasses;

namespace WelmeRa.Views.CommanPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GiftPopup : PopupPage
    {
        public GiftPopup(string Title,string Link)
        {
            InitializeComponent();
            // SetGiftLink is async void, so the constructor returns before the link loads, and its
            // errors are only logged inside it.
            SetGiftLink(Title, Link);
            ModCommon.TraceLog("GiftPopup Shows");
        }

        public async void SetGiftLink(string Title, string Link)
        {
            try
            {
                var liveSource = new UrlWebViewSource();
                liveSource.Url = Link;
                WV_AppGift.Source = new HtmlWebViewSource
                {
                    Html = "<html><body bgcolor=\"#232122\"></body></html>"
                };
                // The one-second pause keeps the dark placeholder showing before the live address
                // is assigned; the title is also set only after this pause.
                await Task.Delay(1000);
                WV_AppGift.Source = liveSource;
                lblNotifiHeader.Text = Title;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GiftPopup SetGiftLink " + ex.Message);
            }
        }

        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    // The removal is started but not awaited, so the handler returns at once.
                    PopupNavigation.Instance.RemovePageAsync(this);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GiftPopup OnBtnClosePopup " + ex.Message);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning false leaves the back press unhandled by this page.
            return false;
        }

        protected override void OnDisappearing()
        {
            try
            {
                base.OnDisappearing();
                // Clearing Content after the base call detaches the view tree, including the
                // WebView.
                Content = null;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GiftPopup OnDisappearing " + ex.Message);
            }
        }
    }
}
