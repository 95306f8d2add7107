/*
 * Shows a web page inside a popup, picking the header text and address from the single string
 * passed to the constructor. The constructor builds both web sources and starts LoadContent
 * without awaiting it, so the page appears first and the web view fills in later. Each branch
 * first shows a blank page with a fixed background colour, waits one second, then switches to the
 * live address. Closing pops the top popup, and disappearing clears the page content.
 */
using System;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using WelmeRa.UtilityClasses;
namespace WelmeRa.Views.CommanPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfileWebView : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// The live source's Url is set anew on each LoadContent call, while the HTML source stays
        /// the same placeholder.
        /// </summary>
        UrlWebViewSource liveSource;
        HtmlWebViewSource htmlSource;
        public bool IsPageOpen;
        public ProfileWebView(string CallFrom)
        {
            InitializeComponent();

            liveSource = new UrlWebViewSource();
            htmlSource = new HtmlWebViewSource();
            htmlSource.Html = "<html><body bgcolor=" + '"' + "#232122" + '"' + "></body></html>";
            LoadContent(CallFrom);
        }

        /// <summary>
        /// Marked async void so the constructor can start it without waiting. Any exception,
        /// including one raised after the delay, is caught and traced here. An unrecognised
        /// CallFrom, including null, falls to the last branch and is used as the URL itself.
        /// </summary>
        public async void LoadContent(string CallFrom)
        {
            try
            {
                if (CallFrom == "PrivacyPolicy")
                {
                    lblHeader.Text = "Privacy Policy";
                    liveSource.Url = ModCommon.BaseURL + "/app/privacy-policy.asp";
                    Browser.Source = htmlSource;
                    // The placeholder stays on screen for one second before the live page is
                    // assigned.
                    await Task.Delay(1000);
                    Browser.Source = liveSource;
                }
                else if (CallFrom == "FairGaming")
                {
                    lblHeader.Text = "Fair Gaming";
                    liveSource.Url = ModCommon.BaseURL + "/app/fair-gaming.asp";
                    Browser.Source = htmlSource;
                    await Task.Delay(1000);
                    Browser.Source = liveSource;
                }
                else if (CallFrom == "MyAccount")
                {
                    lblHeader.Text = "My Account";
                    Encryption enc = new Encryption();
                    // Joins the user's email, password, skin id, a literal 0 and a random string
                    // with "|". The Encrypt result is appended unchanged as the sid query value.
                    var UserData = App.objMainUserViewModel.UserEmail + "|" + App.objMainUserViewModel.Password + "|" +
                                  App.objMainUserViewModel.SkinID.ToString() + "|" + 0.ToString() + "|" + ModCommon.GetRandomString();

                    var encrypted = enc.Encrypt(UserData);
                    
                    liveSource.Url = ModCommon.BaseURL + "/myaccount/setSession2.asp?sid=" + encrypted;

                    Browser.Source = htmlSource;
                    await Task.Delay(1000);
                    Browser.Source = liveSource;
                }
                else if (CallFrom == "TermsOfServices")
                {
                    lblHeader.Text = "Terms & Condition";
                    liveSource.Url = ModCommon.BaseURL + "/app/terms.asp";
                    Browser.Source = htmlSource;
                    await Task.Delay(1000);
                    Browser.Source = liveSource;
                }
                else if (CallFrom == "IOSPrivacyPolicy")
                {
                    lblHeader.Text = "Privacy Policy";
                    liveSource.Url = ModCommon.BaseURL + "/privacy-policy-ios.asp";
                    Browser.Source = htmlSource;
                    await Task.Delay(1000);
                    Browser.Source = liveSource;
                }

                else
                {
                    lblHeader.Text = "Sponser";                    
                    liveSource.Url = CallFrom;
                    Browser.Source = htmlSource;
                    await Task.Delay(1000);
                    Browser.Source = liveSource;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error  ProfileWebView LoadContent " + ex.Message + ex.StackTrace);
            }
        }
        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                // Popping only when the stack is non-empty avoids popping from an empty stack. The
                // returned task is not awaited, so errors raised after it returns bypass this
                // catch.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync(true);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error  ProfileWebView OnBtnClosePopup " + ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Returning false leaves the back press unhandled, so the default back behaviour runs.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return false;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Clearing Content drops the view tree. The page cannot be shown again usefully,
            // because InitializeComponent runs only in the constructor.
            Content = null;
            IsPageOpen = false;
        }
    }
}
