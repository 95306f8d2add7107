/*
 * Lets the user pick English or Hindi, holding the choice in the view model's SelectedLang until
 * it is saved. On appearing, the stored language is loaded and shown by SetLangTab, which the
 * language buttons and reset also call to switch which button of each pair is visible. Confirm and
 * the touch-completed handler both go through OnSaveClick, which stores the language, applies it
 * as the current culture and then replaces the app's main page with a login page. Exceptions are
 * caught and written to the trace log in every handler except OnConfirm, whose catch block is
 * empty.
 */
using System;
using System.Globalization;
using Plugin.Multilingual;
using Xamarin.Forms.Xaml;
using WelmeRa.Views.Lobby;
using WelmeRa.ViewModels.Profile;
using WelmeRa.Views.LOGIN;
using WelmeRa.UtilityClasses;

namespace WelmeRa.Views.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LanguagePageIOS : Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// Bound as the page's binding context; its SelectedLang is the only record of the pending
        /// choice before saving.
        /// </summary>
        ProfilePageViewModel vm = new ProfilePageViewModel();
        string callFrom;

        #region public variables
        /// <summary>
        /// Set to false whenever the page disappears.
        /// </summary>
        public bool IsPageOpen;
        #endregion

        public LanguagePageIOS(string CallFrom)
        {
            callFrom = CallFrom;
            BindingContext = vm;
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
        }

        #region OnPageAppearingMethod
        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // Starts from the persisted language, so saving without tapping a button keeps the
                // current setting.
                vm.SelectedLang = SettingsImplementationChanges.Lang;
                SetLangTab(vm.SelectedLang);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error General Settings-OnAppearing " + ex.Message);
            }
        }
        #endregion

        #region OnEnglishButtonClick
        public void OnEnglishBtnClick(object sender, EventArgs args)
        {
            try
            {
                SetLangTab("en");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error General Settings-OnDisableBtnClick " + ex.Message);
            }
        }
        #endregion

        #region OnHindiButtonClick
        public void OnHindiBtnClick(object sender, EventArgs args)
        {
            try
            {
                SetLangTab("hi");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error General Settings-OnDisableBtnClick " + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Each language has two stacked buttons with one shown at a time through opacity: for "en"
        /// the English pair shows EnglishBtn1 and the Hindi pair shows HindiBtn, and "hi" is the
        /// mirror image. Any other code matches neither branch, so the buttons and SelectedLang
        /// stay as they were.
        /// </summary>
        private void SetLangTab(string StrBtnName)
        {
            try
            {
                if (StrBtnName == "en")
                {
                    EnglishBtn.Opacity = 0;
                    EnglishBtn1.Opacity = 1;
                    HindiBtn.Opacity = 1;
                    HindiBtn1.Opacity = 0;
                    vm.SelectedLang = "en";
                }
                else if (StrBtnName == "hi")
                {
                    EnglishBtn.Opacity = 1;
                    EnglishBtn1.Opacity = 0;
                    HindiBtn.Opacity = 0;
                    HindiBtn1.Opacity = 1;
                    vm.SelectedLang = "hi";
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Language Settings-SetLangTab " + ex.Message);
            }
        }

        #region OnConfirmButtonClick
        async public void OnConfirm(object sender, EventArgs args)
        {
            try
            {
                OnSaveClick();
            }
            catch (Exception ex)
            {

            }
        }

        private void Handle_TouchCompleted(Xamarin.Forms.VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                OnSaveClick();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Language Settings-Handle_TouchCompleted " + ex.Message);
            }
        }

        async public void OnSaveClick()
        {
            try
            {
                SaveLanguageSetting();
                // Replacing MainPage discards the current navigation stack and starts again from a
                // new login page; this runs only after the setting has been saved on the line
                // above.
                Xamarin.Forms.Application.Current.MainPage = new LoginPage(new MainTabPage());
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Language Settings-OnSaveClick " + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// The language is written to settings before the culture object is built, so if
        /// CultureInfo rejects the code the stored value has still changed while the exception is
        /// only logged.
        /// </summary>
        public void SaveLanguageSetting()
        {
            try
            {
                // save the setting in setting plugin                    
                SettingsImplementationChanges.Lang = vm.SelectedLang;
                // ShowLangPopup becomes "NO" only when it has no value yet; any existing value is
                // left untouched.
                if (SettingsImplementationChanges.ShowLangPopup == "")
                {
                    SettingsImplementationChanges.ShowLangPopup = "NO";
                }

                CultureInfo cultureInfo = new CultureInfo(vm.SelectedLang);
                // Sets the culture the multilingual plugin uses for looking up localized
                // resources.
                CrossMultilingual.Current.CurrentCultureInfo = cultureInfo;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Language Settings-SaveLanguageSetting " + ex.Message);
            }
        }

        #region OnResetButtonClick
        /// <summary>
        /// Only resets the on-screen choice and SelectedLang to English; nothing is persisted until
        /// save is used.
        /// </summary>
        public void OnResetButton(object sender, EventArgs args)
        {
            try
            {
                SetLangTab("en");
                CustomToast.ShortMessage("Хэлний тохиргоог амжилттай сэргээлээ!!!");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Language Settings-OnResetButton " + ex.Message);

            }
        }
        #endregion

        #region OnBackButtonSelected
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
        }
        #endregion
    }
}
