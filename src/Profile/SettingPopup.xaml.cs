/*
 * A menu of settings rows. Each tap handler creates a new popup and pushes it over this one
 * through Open. Only the close handler removes this popup. Three rows open ProfileWebView, each
 * with a different page key.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using WelmeRa.Views.CommanPages;
using Xamarin.Forms.Xaml;

namespace WelmeRa.Views.Profile
{
    /// <summary>The menu's settings: a list that opens each settings popup, the contact popup and the site's rules.</summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingPopup : PopupPage
    {
        public SettingPopup()
        {
            InitializeComponent();
        }

        /// <summary>The row's popup opens over the list, which shows again when it closes.</summary>
        private static void Open(PopupPage page) => PopupNavigation.Instance.PushAsync(page);

        /// <summary>
        /// A fresh page is built on each tap, so no popup instance is reused between openings.
        /// </summary>
        private void OnGeneralSettingTap(object sender, EventArgs args) => Open(new GeneralSettingPopupPage());

        private void OnSoundSettingTap(object sender, EventArgs args) => Open(new SoundSettingPopupPage());

        private void OnChatSettingTap(object sender, EventArgs args) => Open(new ChatSettingPopup());

        private void OnThemeSettingTap(object sender, EventArgs args) => Open(new ThemeSettingPopupPage());

        private void OnContactTap(object sender, EventArgs args) => Open(new ContactPopup());

        /// <summary>
        /// The key string selects what ProfileWebView shows. The fair-gaming and terms rows pass
        /// their own keys in the same way.
        /// </summary>
        private void OnPrivacyPolicyTap(object sender, EventArgs args) => Open(new ProfileWebView("PrivacyPolicy"));

        private void OnFairGamingTap(object sender, EventArgs args) => Open(new ProfileWebView("FairGaming"));

        private void OnTermsTap(object sender, EventArgs args) => Open(new ProfileWebView("TermsOfServices"));

        /// <summary>
        /// The close handler is the only one that removes this popup; the row popups are pushed
        /// over it without closing it.
        /// </summary>
        private void OnBtnClosePopup(object sender, EventArgs args) => PopupNavigation.Instance.RemovePageAsync(this);
    }
}
