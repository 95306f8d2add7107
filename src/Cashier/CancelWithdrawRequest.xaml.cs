/*
 * Shows a popup listing a player's pending withdrawal transactions and lets the player cancel one
 * of them. Tapping a row's cancel image stores that row and opens a confirmation popup. When the
 * confirmation closes, OnConfirmCancel sends a cancel request for the stored row. On success it
 * raises RefreshWithdrawTab and closes this popup; on failure it shows an error toast.
 */
using Rg.Plugins.Popup.Pages;
using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.WebCall;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.CommanPages;
using Rg.Plugins.Popup.Services;

namespace WelmeRa.Views.Cashier
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CancelWithdrawRequest : PopupPage
    {

        /// <summary>
        /// Row picked by the last tapped cancel image. OnConfirmCancel reads its RequestId and
        /// TransId, so it must be set before the confirmation fires.
        /// </summary>
        PendingTransList ObjPendingTransList;
        /// <summary>
        /// Cleared in OnDisappearing. Nothing in this class sets it to true.
        /// </summary>
        public bool IsPageOpen = false;
        public event RefreshWithdrawTabDelegate RefreshWithdrawTab;

        /// <summary>
        /// Registered under the name "IsInProcess" with a default of false, and read and written
        /// only through the IsInProcess property.
        /// </summary>
        public static readonly BindableProperty TableDefaultBackgroundProperty =
            BindableProperty.Create("IsInProcess", typeof(bool), typeof(CancelWithdrawRequest), default(bool), BindingMode.OneWay);
        public bool IsInProcess
        {
            get
            {
                return (bool)GetValue(TableDefaultBackgroundProperty);
            }
            set
            {
                SetValue(TableDefaultBackgroundProperty, value);
            }
        }


        ConfirmationPage ObjConfirmationPage;
        public CancelWithdrawRequest(PlayerPendingTransactions ObjPendingWithdrawTrans)
        {
            // Bindings on this page resolve against the page's own properties, such as
            // IsInProcess.
            BindingContext = this;
            InitializeComponent();
            // PendingTransList here is the list control named in the XAML, not the
            // PendingTransList type.
            PendingTransList.ItemsSource = ObjPendingWithdrawTrans.ObjPendingTransactions;
        }

        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            ClosePopup();

        }


        private void OnCancelRequest(object sender, EventArgs e)
        {
            try
            {
                // Cleared first so that a failed cast leaves no earlier row selected. A sender
                // whose BindingContext is not a PendingTransList throws, and the exception is
                // caught and logged.
                ObjPendingTransList = null;
                Image LinkImagecancel = (Image)sender;
                ObjPendingTransList = (PendingTransList)LinkImagecancel.BindingContext;
                if (ObjPendingTransList != null)
                {
                    ShowConfirmationoPopup();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CancelWithdrawRequest OnCancelRequest " + ex.Message + ex.StackTrace);
            }
        }

        public async void ShowConfirmationoPopup()
        {
            try
            {
                // Stops a second confirmation from stacking while the previous instance is still
                // flagged open.
                if (ObjConfirmationPage != null && ObjConfirmationPage.IsPageOpen == true)
                {
                    return;
                }
                ObjConfirmationPage = new ConfirmationPage();
                ObjConfirmationPage.IsPageOpen = true;
                // OnConfirmCancel is attached only to the new instance, so each confirmation
                // triggers at most one cancel call.
                ObjConfirmationPage.PopupClose += OnConfirmCancel;
                await PopupNavigation.Instance.PushAsync(ObjConfirmationPage);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CancelWithdrawRequest ShowConfirmationoPopup " + ex.Message + ex.StackTrace);
            }
        }


        public async Task OnConfirmCancel()
        {
            try
            {
                // Set to true for the duration of the request. It is reset on the success path,
                // the failure path and in the catch block.
                IsInProcess = true;
                CancelPendingRequestFilter ObjCancelRequestParam = new CancelPendingRequestFilter();
                ObjCancelRequestParam.SkinId = App.objMainUserViewModel.SkinID;
                ObjCancelRequestParam.RequestId = ObjPendingTransList.RequestId;
                ObjCancelRequestParam.TransactionId = ObjPendingTransList.TransId;
                ObjCancelRequestParam.NickName = App.objMainUserViewModel.UserEmail;
                ObjCancelRequestParam.IPAddress = ModCommon.MyIPAddress;

                // The response is deserialized as an untyped object, and only its nullness is
                // checked. A JSON null body takes the failure branch.
                Object ObjRecordResult = JsonConvert.DeserializeObject<object>(await WebServiceCall.GetDataFromAPI("CancelPendingRequest", ObjCancelRequestParam));

                if (ObjRecordResult != null)
                {
                    CustomToast.ShortMessage("Withdrawal Request cancelled.");
                    // The parent is told to refresh before this popup closes, so its withdrawal
                    // list no longer shows the cancelled request.
                    RefreshWithdrawTab?.Invoke();
                    ClosePopup();
                }
                else
                {
                    CustomToast.ShortMessage("Something went wrong, Please try again!!");
                }
                IsInProcess = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CancelWithdrawRequest OnConfirmCancel " + ex.Message + ex.StackTrace);
                IsInProcess = false;

            }

        }

        public void ClosePopup()
        {
            try
            {
                // Removal is attempted only when this page is actually on the popup stack.
                if (PopupNavigation.Instance.PopupStack.Contains(this))
                {
                    PopupNavigation.Instance.RemovePageAsync(this);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CancelWithdrawRequest ClosePopup " + ex.Message);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Resetting the flag on disappear covers every way the popup can close, not only
            // ClosePopup.
            IsPageOpen = false;
        }
    }
}
