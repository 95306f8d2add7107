/*
 * Shows a popup of game table settings. The constructor copies values from
 * SettingsImplementationChanges into public fields, OnAppearing loads checkboxes from them, and
 * checkbox changes update either those fields or the shared settings. Emoji, mute and
 * hand-strength toggles write straight to SettingsImplementationChanges, while the other toggles
 * stay in this instance's public fields for the caller to read. For tournament tables the auto
 * post blind and auto reload options are locked. The touch handler raises OnButtonClickEvent,
 * broadcasts "ChangeTableTheme" and pops the top popup.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.GameTables;
using WelmeRa.Views.Profile;

namespace WelmeRa.Views.GameTables
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameTableSettingPopup : Rg.Plugins.Popup.Pages.PopupPage, IDisposable
    {
        GameTablePopupViewModel vm = new GameTablePopupViewModel();
        /// <summary>
        /// A single theme page instance is kept and reused, so its IsPageOpen flag can stop it from
        /// being pushed twice.
        /// </summary>
        ThemeSettingPopupPage ObjThemeSettingPopupPage = new ThemeSettingPopupPage();

        /// <summary>
        /// These initial values only last until the constructor overwrites them from
        /// SettingsImplementationChanges, or until an exception stops it partway.
        /// </summary>
        public bool IsStraddle, AUTOMUCK= true, IsAutopPostBlind= true, IsAutoReloadCredit, IsVibrationOnturn= true,
            IsFoldToAnyBet, IsRunItTwice;
        /// <summary>
        /// OnDisappearing sets this back to false.
        /// </summary>
        public bool IsPageOpen = false;

        public event Views.GameTables.SubViews.ButtonClickDelegate OnButtonClickEvent;

        public GameTableSettingPopup(bool IsRITTable, bool IsTourney)
        {
            try
            {
                this.BindingContext = vm;
                InitializeComponent();

                IsStraddle = SettingsImplementationChanges.IsStraddle;
                AUTOMUCK = SettingsImplementationChanges.AUTOMUCK;
                IsAutopPostBlind = SettingsImplementationChanges.IsAutopPostBlind;
                IsAutoReloadCredit = SettingsImplementationChanges.IsAutoReloadCredit;
                IsVibrationOnturn = SettingsImplementationChanges.IsVibrationOnturn;
                IsFoldToAnyBet = SettingsImplementationChanges.IsFoldToAnyBet;
                IsRunItTwice = SettingsImplementationChanges.IsRunItTwice;

                // A tournament forces auto post blind off for this popup only, and the stored
                // setting stays as it was. Auto reload keeps its stored value but can't be
                // changed.
                if (IsTourney)
                {
                    IsAutopPostBlind = false;
                    chkAutoPostBlind.IsEnabled = false;
                    chkAutoReload.IsEnabled = false;
                    chkAutoPostBlind.CheckTextColor = "#88f5f5f5";
                    chkAutoReload.CheckTextColor = "#88f5f5f5";
                }
            }
            catch (Exception ex)
            {
                // Fields assigned before the failure keep their new values, and the rest keep
                // their initializers.
                ModCommon.TraceLog("Error GameTableSettingPopup " + ex.Message);
            }
        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // These checkboxes are reloaded every time the page appears, so field changes made
                // while it was hidden show up on the next opening.
                chkAutoMuck.IsChecked = AUTOMUCK;
                chkAutoPostBlind.IsChecked = IsAutopPostBlind;
                chkAutoReload.IsChecked = IsAutoReloadCredit;
                chkEmoji.IsChecked = SettingsImplementationChanges.DisableEmoticons;
                chkVibrationOn.IsChecked = IsVibrationOnturn;
                chkMuteGame.IsChecked = SettingsImplementationChanges.IsMuteGameSound;
                chkMuteEmoji.IsChecked = SettingsImplementationChanges.IsMuteEmojiSound;
                chkHS.IsChecked = SettingsImplementationChanges.IsHideHandStrength;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnAppearing " + ex.Message);
            }
        }

        public void OnThemeSettingClick(object sender, EventArgs args)
        {
            try
            {
                // The flag is set before the push so that quick repeated taps can't push the same
                // page instance more than once.
                if (!ObjThemeSettingPopupPage.IsPageOpen)
                {
                    ObjThemeSettingPopupPage.IsPageOpen = true;
                    PopupNavigation.Instance.PushAsync(ObjThemeSettingPopupPage, true);
                }
            }
            catch (Exception) { }
        }

        void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                // Popping only when the stack is non-empty avoids calling PopAsync with nothing to
                // remove.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync(true);
                }
            }
            catch (Exception)
            {
            }
        }

        void Handle_TouchCompleted(VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // Subscribers receive an empty string and 0.
                this.OnButtonClickEvent?.Invoke("", 0);
                // The App instance is the sender, so only subscribers registered for
                // "ChangeTableTheme" with an App sender receive it.
                MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "ChangeTableTheme");
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync(true);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Handle_TouchCompleted " + ex.Message);
            }
        }

        /// <summary>
        /// arg1 is the checkbox key and arg2 its new state, and unknown keys are ignored. For
        /// example, ("Emoji", true) sets DisableEmoticons globally at once, while ("AutoMuck",
        /// false) changes only this instance's AUTOMUCK field.
        /// </summary>
        private void CSTCheckBox_OnCheckedChanged(string arg1, bool arg2)
        {
            switch (arg1)
            {
                case "Straddle":
                    IsStraddle = arg2;
                    break;
                case "AutoMuck":
                    AUTOMUCK = arg2;
                    break;
                case "AutoPostBlind":
                    IsAutopPostBlind = arg2;
                    break;
                case "AutoReload":
                    IsAutoReloadCredit = arg2;
                    break;
                case "Emoji":
                    SettingsImplementationChanges.DisableEmoticons = arg2;
                    break;
                case "VibrationOn":
                    IsVibrationOnturn = arg2;
                    break;
                case "FoldToAnyBet":
                    IsFoldToAnyBet = arg2;
                    break;
                case "MuteGame":
                    SettingsImplementationChanges.IsMuteGameSound = arg2;
                    break;
                case "RunItTwice":
                    IsRunItTwice = arg2;
                    break;
                case "MuteEmoji":
                    SettingsImplementationChanges.IsMuteEmojiSound = arg2;
                    break;
                case "HandStrength":
                    SettingsImplementationChanges.IsHideHandStrength = arg2;
                    break;
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning false leaves the back press unhandled, so the default back behaviour runs.
            return false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            this.IsPageOpen = false;
        }

        SafeHandle handle = new SafeFileHandle(IntPtr.Zero, false);
        #region IDisposable Support
        private bool disposed = false;

        /// <summary>
        /// The finalizer goes through the public Dispose, which runs the same path as an explicit
        /// call.
        /// </summary>
        ~GameTableSettingPopup()
        {
            Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeated calls do nothing. The handle is released only when
        /// disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                handle.Dispose();
            }

            disposed = true;
        }
        #endregion
    }
}
