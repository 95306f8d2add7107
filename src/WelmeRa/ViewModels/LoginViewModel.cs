/*
 * Checks the registration form, then sends the new account to the web API. While the call runs, a
 * loader is shown through ShowHideRegistrationLoader. RegisterSuccess fires only when the site
 * answers "OK"; any other answer is shown to the player as a toast.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.WebCall;
using Xamarin.Forms;

namespace WelmeRa.ViewModels
{
    /// <summary>The registration page's account: e-mail, password and the accepted terms, sent to the web API.</summary>
    public class LoginViewModel : ChangePropertyClass
    {
        private string regUserName, regPassword;

        public bool IsAcceptPrivacyPolicy { get; set; }
        public string RegUserName { get => regUserName; set => SetProperty(ref regUserName, value); }
        public string RegPassword { get => regPassword; set => SetProperty(ref regPassword, value); }
        public ICommand RegisterUserIPhone { get; }

        /// <summary>The account is made: the page closes.</summary>
        public event Action RegisterSuccess;
        /// <summary>Shows ("REGISTERCLICK", true) or hides the registration's loader.</summary>
        public event Action<string, bool> ShowHideRegistrationLoader;

        public LoginViewModel()
        {
            // The command runs OnRegisterUser; any exception from the call is caught inside it.
            RegisterUserIPhone = new Command(async () => await OnRegisterUser());
        }

        private async Task OnRegisterUser()
        {
            // The e-mail must hold more than whitespace. The password only has to be non-empty, so
            // a password of spaces passes.
            if (string.IsNullOrWhiteSpace(RegUserName) || string.IsNullOrEmpty(RegPassword))
            {
                CustomToast.ShortMessage("Please enter your e-mail and a password.");
                return;
            }
            if (!IsAcceptPrivacyPolicy)
            {
                CustomToast.ShortMessage("Please accept the terms and conditions.");
                return;
            }
            // The loader is shown only after both checks pass, so a rejected form never shows it.
            ShowHideRegistrationLoader?.Invoke("REGISTERCLICK", true);
            try
            {
                var request = new RegisterUserFilter
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    UserName = RegUserName.Trim(),
                    Password = RegPassword,
                    IPAddress = ModCommon.MyIPAddress,
                    Device = ModCommon.CurrentDevice
                };
                // The answer is "OK", or why the account was not made.
                var status = await WebServiceCall.GetDataFromAPI<string>("RegisterUserIPhone", request);
                // Only the exact text "OK" counts as success.
                if (status == "OK")
                    RegisterSuccess?.Invoke();
                else
                    CustomToast.ShortMessage(status);
            }
            catch (Exception ex)
            {
                // Any failure of the call shows this fixed message, and the exception is logged.
                CustomToast.ShortMessage("Интернет холболт байхгүй.");
                ModCommon.TraceLog("Error LoginViewModel-OnRegisterUser " + ex.Message);
            }
            finally
            {
                // The finally hides the loader on every path once it was shown, including after an
                // exception.
                ShowHideRegistrationLoader?.Invoke("REGISTERCLICK", false);
            }
        }
    }
}
