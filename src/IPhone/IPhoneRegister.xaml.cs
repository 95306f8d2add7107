/*
 * Code-behind for a modal registration page that binds one LoginViewModel, keeps the
 * privacy-policy checkbox and password visibility in step with pairs of images shown and hidden
 * through opacity, and opens the terms of service as a popup. The view model drives the page back
 * through two events: RegisterSuccess closes the modal and ShowHideRegistrationLoader shows or
 * hides the register spinner. Every handler catches its exceptions and writes them to the trace
 * log.
 */
using System;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels;
using WelmeRa.Views.CommanPages;

namespace WelmeRa.Views.IPhone
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IPhoneRegister : ContentPage
    {
        /// <summary>
        /// Single view model shared by the bindings and by every handler below, which read and set
        /// its properties directly.
        /// </summary>
        LoginViewModel vm = new LoginViewModel();
        public IPhoneRegister()
        {
            // Reset before the view model becomes the binding context, so the page always opens
            // with the policy not accepted.
            vm.IsAcceptPrivacyPolicy = false;
            this.BindingContext = vm;
            InitializeComponent();
            // Subscribed after InitializeComponent because both handlers touch named XAML
            // elements, which are only assigned there.
            vm.RegisterSuccess += () => OnRegisterSuccess();
            vm.ShowHideRegistrationLoader += (LoaderName, IsShow) => ShowPageLoders(LoaderName, IsShow);
        }

        /// <summary>
        /// show message using toast
        /// </summary>
        /// <param name="msg"></param>
        private void ShowToastMessage(string msg)
        {
            // Marshalled to the UI thread so the toast can be requested from any thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                CustomToast.ShortMessage(msg);
            });
        }

        /// <summary>
        /// Back button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnBtnClose(object sender, EventArgs args)
        {
            try
            {
                this.Navigation.PopModalAsync();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error IPhoneRegister-OnBtnClose " + ex.Message);
            }
        }

        /// <summary>
        /// on checkbox click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void OnAcceptBtnClick(object sender, EventArgs args)
        {
            try
            { 
                // The opacity of the two images is the checkbox state: AcceptBtn1 at 1 means
                // accepted. Each branch sets them opposite, so a tap with AcceptBtn1 at 0 shows
                // it, hides AcceptBtn and sets IsAcceptPrivacyPolicy to true.
                if (AcceptBtn1.Opacity == 0)
                {
                    AcceptBtn1.Opacity = 1;
                    AcceptBtn.Opacity = 0;
                    vm.IsAcceptPrivacyPolicy = true;
                }
                else
                {
                    AcceptBtn.Opacity = 1;
                    AcceptBtn1.Opacity = 0;
                    vm.IsAcceptPrivacyPolicy = false;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error IPhoneRegister-OnAcceptBtnClick " + ex.Message);
            }
        }

        /// <summary>
        /// on term condition terms of service click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void OnAcceptLableClick(object sender, EventArgs args)
        {
            try
            {
                ProfileWebView termsCondition = new ProfileWebView("TermsOfServices");
                // Pushed through the Rg.Plugins popup stack, so it shows over this modal page
                // rather than replacing it.
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(termsCondition, true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error IPhoneRegister-OnAcceptLableClick " + ex.Message);
            }
        }

        /// <summary>
        /// on register success
        /// </summary>
        public void OnRegisterSuccess()
        {
            try
            {
                // Closes the registration modal without animation once the view model reports
                // success.
                this.Navigation.PopModalAsync(false);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error IPhoneRegister-OnRegisterSuccess " + ex.Message);
            }
        }

        /// <summary>
        /// on Password click - show/hide password
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnTapPass(object sender, EventArgs args)
        {
            try
            {
                // Length is read before the toggle. If RegPassword is null this throws, the
                // exception is logged, and visibility stays unchanged.
                var len = vm.RegPassword.Length;
                // EyeOn at 0 means the password is currently shown in plain text, so this branch
                // masks it again.
                if (EyeOn.Opacity == 0)
                {
                    EyeOn.Opacity = 1;
                    EyeOff.Opacity = 0;
                    txt_Password.IsPassword = true;
                }
                else
                {
                    EyeOn.Opacity = 0;
                    EyeOff.Opacity = 1;
                    txt_Password.IsPassword = false;
                }
                // Set from the length read earlier, so an 8-character password gives position 9;
                // this moves the cursor after toggling IsPassword.
                txt_Password.CursorPosition = len + 1;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error IPhoneRegister-OnTapPass " + ex.Message);
            }
        }

        /// <summary>
        /// Show hide all register page loders
        /// </summary>
        /// <param name="LoderName"></param>
        /// <param name="IsShow"></param>
        public async void ShowPageLoders(string LoderName, bool IsShow)
        {
            try
            {
                // Only "REGISTERCLICK" is handled; any other loader name does nothing.
                switch (LoderName)
                {
                    case "REGISTERCLICK":
                        if (IsShow)
                        {
                            LoderRegisterParent.IsVisible = true;
                            PageRegisterLoder.IsRunning = true;
                            // Each step of the button pulse lasts 100 ms, shrinking to 95% and
                            // then back. Because the method is async void, errors after the awaits
                            // are still caught below.
                            await Btn_RegisterUser.ScaleTo(0.95, 100);
                            await Btn_RegisterUser.ScaleTo(1, 100);
                        }
                        else
                        {
                            LoderRegisterParent.IsVisible = false;
                            PageRegisterLoder.IsRunning = false;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Register-ShowPageLoders " + ex.Message);
            }
        }
    }
}
