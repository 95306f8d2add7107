/*
 * Handles taps on the items of a menu view: each handler opens a destination on the UI thread,
 * then raises OnMenuClicked with false. The dashboard, deposit, withdraw and KYC items push a
 * CashierHomePage modal tagged with a mode string, but only when the top modal is not already a
 * CashierHomePage; the profile item does the same for ProfilePage. Feedback, settings, account and
 * logout open popups through PopupNavigation, while the visualizer item broadcasts a
 * MessagingCenter message instead of navigating. Most failures are written to ModCommon.TraceLog
 * rather than rethrown.
 */
using Plugin.Share;
using Plugin.Toast;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Profile;
using WelmeRa.Views.CommanPages;
using WelmeRa.Views.Profile;

namespace WelmeRa.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuOption : ContentView
    {
        public MenuOption()
        {
            InitializeComponent();

        }

        private void OnDashboardClick(object sender, EventArgs args)
        {
            try
            {
                // Navigation and the event are run on the main thread, since UI changes must
                // happen there whichever thread raised the tap.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The Count check comes first because Last() throws on an empty stack. With no
                    // modals open the page is pushed; if the top modal is already a
                    // CashierHomePage nothing is pushed and only the menu is closed.
                    if (Navigation.ModalStack.Count == 0 ||(Navigation.ModalStack.Last().GetType() != typeof(Cashier.CashierHomePage)))
                    {
                        // PushModalAsync is not awaited, so OnMenuClicked is raised before the
                        // modal has finished appearing.
                        Navigation.PushModalAsync(new Cashier.CashierHomePage("DASHBOARD"));
                    }
                    // OnMenuClicked is invoked without a null check, so a subscriber must be
                    // attached before any item is tapped.
                    OnMenuClicked.Invoke(false);
                });
                
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error MenuOption OnDashboardClick" + ex.Message);
            }
        }

        private void OnDepositeClick(object sender, EventArgs args)
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        if (Navigation.ModalStack.Count == 0 || (Navigation.ModalStack.Last().GetType() != typeof(Cashier.CashierHomePage)))
                        {
                            // The mode string passed here is the only difference from the
                            // dashboard and withdraw handlers.
                            Navigation.PushModalAsync(new Cashier.CashierHomePage("DEPOSIT"));
                        }

                        OnMenuClicked.Invoke(false);
                    }
                    catch (Exception ex)
                    {
                        ModCommon.TraceLog("Error OnDepositeClick_Tapped " + ex.Message);
                    }
                });
                

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnDepositeClick_Tapped " + ex.Message);
            }
        }

        /// <summary>
        /// Despite its name, this handler opens the profile page, and only when CrossShare reports
        /// support; otherwise nothing happens and the menu stays open.
        /// </summary>
        public async void OnInviteClickClick(object sender, EventArgs args)
        {
            try
            {
                if (CrossShare.IsSupported)
                {
                    Device.BeginInvokeOnMainThread(OpenProfilePage);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnInviteClickClick " + ex.Message);
            }
        }

        private void OnWithdrawClick(object sender, EventArgs args)
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (Navigation.ModalStack.Count == 0 || (Navigation.ModalStack.Last().GetType() != typeof(Cashier.CashierHomePage)))
                    {
                        Navigation.PushModalAsync(new Cashier.CashierHomePage("WITHDRAW"));
                    }
                    OnMenuClicked.Invoke(false);
                });
                

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnDepositeClick_Tapped " + ex.Message);
            }
        }

        private void OnFeedBackClick(object sender, EventArgs args)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    SendFeedback sendFeedback = new SendFeedback();
                    // The feedback popup is not awaited, so the menu closes while the popup is
                    // still being shown.
                    PopupNavigation.Instance.PushAsync(sendFeedback);
                    OnMenuClicked.Invoke(false);

                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error OnFeedBackClick_Tapped " + ex.Message);
                }
            });
        }

        private void OnSettingsClick(object sender, EventArgs args)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    var setting = new SettingPopup();
                    // Awaiting the push means the menu closes only after the settings popup has
                    // been displayed.
                    await PopupNavigation.Instance.PushAsync(setting);
                    OnMenuClicked.Invoke(false);
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error OnSettingsClick_Tapped " + ex.Message);
                }
            });
        }

        private void OnKYCDocumentClick(object sender, EventArgs args)
        {
            PerformAction("KYCDocument");
        }

        private void OnMyAccountClick(object sender, EventArgs args)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    // The "MyAccount" argument selects what the profile web view shows; it is
                    // pushed as a popup, not as a modal page.
                    var account = new ProfileWebView("MyAccount");
                    PopupNavigation.Instance.PushAsync(account);
                    OnMenuClicked.Invoke(false);
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error OnMyAccountClick " + ex.Message);
                }
            });
        }

        private void OnLogoutClick(object sender, EventArgs args)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    // Logout goes through the account-switching popup in its "LOGOUT" mode rather
                    // than signing out directly.
                    await PopupNavigation.Instance.PushAsync(new SwitchAccountPopup("LOGOUT"));
                    OnMenuClicked.Invoke(false);
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error OnLogoutClick " + ex.Message);
                }
            });
        }

        private void OnVisualizerClick(object sender, EventArgs args)
        {
            // The message is sent with the current App as its sender, so only subscribers
            // registered for App with "OPENVISUALIZERFILTER" receive the one-element array holding
            // "0". This handler has no try/catch.
            MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "OPENVISUALIZERFILTER", new string[] { "0" });
            OnMenuClicked.Invoke(false);
        }

        /// <summary>
        /// Only "KYCDocument" leads to navigation; any other ActionName just closes the menu. The
        /// name itself is passed on as the CashierHomePage mode.
        /// </summary>
        public void PerformAction(string ActionName)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    
                    if (ActionName == "KYCDocument")
                    {
                        if (Navigation.ModalStack.Count == 0 || (Navigation.ModalStack.Last().GetType() != typeof(Cashier.CashierHomePage)))
                        {
                            Navigation.PushModalAsync(new Cashier.CashierHomePage(ActionName));
                        }
                    }

                    OnMenuClicked.Invoke(false);
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error PerformAction Action= " + ActionName + ex.Message);
                }
            });
        }

        /// <summary>
        /// Raised with false after each handled item, so its subscriber can close the menu.
        /// </summary>
        public event GlobalMenunDelegate OnMenuClicked;

        void OpenProfilePage()
        {
            // The same empty-stack guard as the cashier items, here so that tapping twice does not
            // stack two ProfilePages.
            if (Navigation.ModalStack.Count == 0 || (Navigation.ModalStack.Last().GetType() != typeof(ProfilePage)))
            {
                // The flag on the shared user view model is set before the push so that the new
                // ProfilePage shows its back button.
                App.objMainUserViewModel.isBackBtnVisible = true;
                Navigation.PushModalAsync(new ProfilePage());
            }
            OnMenuClicked.Invoke(false);
        }
    }
}
