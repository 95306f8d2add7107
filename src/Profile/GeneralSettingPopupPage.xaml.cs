/*
 * Shows a popup of four on/off general settings, each drawn as two stacked buttons whose opacities
 * (1 for the shown one, 0 for the hidden one) mark the current state. When the popup appears,
 * stored values from SettingsImplementationChanges are copied into a private view model and shown
 * through the button opacities. Each toggle handler reads an opacity to decide the new state, then
 * updates both the buttons and the view model. Nothing is stored until the save touch or the reset
 * button calls SaveGeneralSetting, which writes the view model back to
 * SettingsImplementationChanges; cancel and close pop the popup without saving.
 */
namespace WelmeRa.Views.Profile
{

    using Rg.Plugins.Popup.Services;
    using System;
    using TouchEffect.EventArgs;
    using WelmeRa.UtilityClasses;
    using WelmeRa.ViewModels.Profile;
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class GeneralSettingPopupPage : global::Rg.Plugins.Popup.Pages.PopupPage {
        /// <summary>
        /// Public flag that this page sets to false in OnDisappearing.
        /// </summary>
        public bool IsPageOpen = false;

        /// <summary>
        /// Holds the edited values between appearing and saving; unsaved toggles are overwritten
        /// from the stored settings the next time OnAppearing runs.
        /// </summary>
        ProfilePageViewModel vm = new ProfilePageViewModel();
        
        public GeneralSettingPopupPage () {
            // The binding context is set before InitializeComponent so XAML bindings resolve
            // against this view model when the controls are created.
            this.BindingContext = vm;
            InitializeComponent ();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // Each setting follows the same pattern: load the stored value, then show the "1"
                // button and hide the plain one when the value is true, or the reverse when it is
                // false.
                vm.IsDisablePopup = SettingsImplementationChanges.IsDisablePopup;
                if (vm.IsDisablePopup)
                {
                    DisableBtn1.Opacity = 1;
                    DisableBtn.Opacity = 0;
                }
                else
                {
                    DisableBtn1.Opacity = 0;
                    DisableBtn.Opacity = 1;
                }
                vm.IsEnableSponsor = SettingsImplementationChanges.IsEnableSponsor;
                if (vm.IsEnableSponsor)
                {
                    EnableSponsorBtn1.Opacity = 1;
                    EnableSponsorBtn.Opacity = 0;
                }
                else
                {
                    EnableSponsorBtn1.Opacity = 0;
                    EnableSponsorBtn.Opacity = 1;
                }
                vm.IsBlockInvite = SettingsImplementationChanges.IsBlockInvite;
                if (vm.IsBlockInvite)
                {
                    BinvitationBtn1.Opacity = 1;
                    BinvitationBtn.Opacity = 0;
                }
                else
                {
                    BinvitationBtn1.Opacity = 0;
                    BinvitationBtn.Opacity = 1;
                }
                // The language flag is a string, not a bool; only the exact text "YES" counts as
                // on, so "NO", null or any other value shows the off state.
                vm.LangStatus = SettingsImplementationChanges.ShowLangPopup;
                if(vm.LangStatus== "YES")
                {
                    ExitBtn1.Opacity = 1;
                    ExitBtn.Opacity = 0;
                }
                else
                {
                    ExitBtn1.Opacity = 0;
                    ExitBtn.Opacity = 1;
                }
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so buttons set before the failure keep their new
                // opacity and the rest keep their XAML values.
                ModCommon.TraceLog("Error General Settings-OnAppearing " + ex.Message);
            }
        }
        public void OnDisableBtnClick(object sender, EventArgs args)
        {
            try
            {
                // The opacity of the "1" button is the state, not the view model: 0 means
                // currently off, so a click turns it on. For example, a stored false leaves
                // DisableBtn1 at opacity 0; a click sets it to 1 and IsDisablePopup to true.
                if (DisableBtn1.Opacity == 0)
                {
                    DisableBtn1.Opacity = 1;
                    DisableBtn.Opacity = 0;
                    vm.IsDisablePopup = true;
                }
                else
                {
                    DisableBtn.Opacity = 1;
                    DisableBtn1.Opacity = 0;
                    vm.IsDisablePopup = false;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error General Settings-OnDisableBtnClick " + ex.Message);
            }
        }
        public void OnEnableSponsorBtnClick(object sender, EventArgs args)
        {
            try
            {
                if (EnableSponsorBtn1.Opacity == 0)
                {
                    EnableSponsorBtn1.Opacity = 1;
                    EnableSponsorBtn.Opacity = 0;
                    vm.IsEnableSponsor = true;
                }
                else
                {
                    EnableSponsorBtn.Opacity = 1;
                    EnableSponsorBtn1.Opacity = 0;
                    vm.IsEnableSponsor = false;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error General Settings-OnEnableSponsorBtnClick " + ex.Message);
            }
        }
        public void OnBinvitationBtnClick(object sender, EventArgs args)
        {
            try
            {
                if (BinvitationBtn1.Opacity == 0)
                {
                    BinvitationBtn1.Opacity = 1;
                    BinvitationBtn.Opacity = 0;
                    vm.IsBlockInvite = true;
                }
                else
                {
                    BinvitationBtn.Opacity = 1;
                    BinvitationBtn1.Opacity = 0;
                    vm.IsBlockInvite = false;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error General Settings-OnBinvitationBtnClick " + ex.Message);
            }
        }
        private void OnExitBtnClick(object sender, EventArgs args)
        {
            try
            {
                // Same toggle as the others, but it stores the strings "YES" and "NO" so the value
                // matches what OnAppearing compares against.
                if (ExitBtn1.Opacity == 0)
                {
                    ExitBtn1.Opacity = 1;
                    ExitBtn.Opacity = 0;
                    vm.LangStatus = "YES";
                }
                else
                {
                    ExitBtn.Opacity = 1;
                    ExitBtn1.Opacity = 0;
                    vm.LangStatus = "NO";
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error General Settings-OnExitBtnClick " + ex.Message);
            }
        }
        public void SaveGeneralSetting()
        {
            try
            {
                // Copies five view-model values to SettingsImplementationChanges; IsPopTable is
                // written as the view model holds it, since no control on this page changes it.
                SettingsImplementationChanges.IsEnableSponsor = vm.IsEnableSponsor;
                SettingsImplementationChanges.IsDisablePopup = vm.IsDisablePopup;
                SettingsImplementationChanges.IsBlockInvite = vm.IsBlockInvite;
                SettingsImplementationChanges.IsPopTable = vm.IsPopTable;
                SettingsImplementationChanges.ShowLangPopup = vm.LangStatus;             
            }
            catch(Exception ex)
            {
                ModCommon.TraceLog("Error General Settings-SaveGeneralSetting " + ex.Message);
            }
        }
        void Handle_TouchCompleted(global::Xamarin.Forms.VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {
                // Saving comes before the toast and the pop, so the values are stored even if
                // closing fails; PopAsync is not awaited, so the handler returns before the close
                // animation ends.
                SaveGeneralSetting();
                CustomToast.ShortMessage("Ерөнхий тохиргоог амжилттай хадгаллаа!!!");
                // The stack count check keeps PopAsync from being called when no popup is open.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync(true);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error General Settings-Handle_TouchCompleted " + ex.Message);
            }
        }
        void CancelHandle_TouchCompleted(global::Xamarin.Forms.VisualElement sender, TouchCompletedEventArgs args)
        {
            // Cancel only closes the popup; toggles made since it appeared are not written to
            // SettingsImplementationChanges.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                PopupNavigation.Instance.PopAsync(true);
            }
        }
        void OnBtnClosePopup(object sender, EventArgs args)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                PopupNavigation.Instance.PopAsync(true);
            }
        }
        public void OnResetButton(object sender, EventArgs args)
        {
            try
            {
                // Reset turns each setting off, acting only where the "1" button is shown;
                // settings already off are left as they are. Unlike the toggles, the result is
                // saved straight away and the popup stays open.
                if(DisableBtn1.Opacity == 1)
                {
                    DisableBtn1.Opacity = 0;
                    DisableBtn.Opacity = 1;
                    vm.IsDisablePopup = false;
                }
                if (BinvitationBtn1.Opacity == 1)
                {
                    BinvitationBtn1.Opacity = 0;
                    BinvitationBtn.Opacity = 1;
                    vm.IsBlockInvite = false;
                }
                if (EnableSponsorBtn1.Opacity == 1)
                {
                    EnableSponsorBtn1.Opacity = 0;
                    EnableSponsorBtn.Opacity = 1;
                    vm.IsEnableSponsor = false;
                }
                if (ExitBtn1.Opacity == 1)
                {
                    ExitBtn1.Opacity = 0;
                    ExitBtn.Opacity = 1;
                    vm.LangStatus = "NO";
                }
                SaveGeneralSetting();
                CustomToast.ShortMessage("Ерөнхий тохиргоог амжилттай сэргээлээ!!!");
            }
            catch(Exception ex)
            {
                ModCommon.TraceLog("Error General Settings-OnResetButton " + ex.Message);
            }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Runs however the popup was closed: save, cancel, close or back.
            IsPageOpen = false;
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning false marks the back press as not handled by this page, so the default
            // back handling runs.
            return false;
        }
    }
}
