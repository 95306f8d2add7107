/*
 * Hosts a payment gateway in a hybrid web view and shows the outcome as a table of details on a
 * modal page. The web view calls back into MakePayment with a pipe-delimited string. A "TransID"
 * message is forwarded to the server, while "success" or "failure" hides the web view and fills
 * the details grid. IsSuccess, set by that callback, decides whether closing the page raises
 * PopupClose. The hardware back button asks for confirmation through a popup instead of leaving
 * directly.
 */
using System;
using System.Collections.ObjectModel;
using TouchEffect.EventArgs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using POPUPPAGES = WelmeRa.Views.CocossharpGameTable.POPUPPAGES;
using Rg.Plugins.Popup.Services;
using WelmeRa.WebCall;
using Newtonsoft.Json;

namespace WelmeRa.Views.Cashier
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentGatewayWebView : ContentPage
    {
        /// <summary>
        /// Raised only when the page is closed through the close button after a successful payment.
        /// </summary>
        public event POPUPPAGES.PopupCloseDelegate PopupClose;
        /// <summary>
        /// One collection, cleared and refilled on every success or failure message, so the list
        /// shows only the latest result.
        /// </summary>
        ObservableCollection<PaymentGateWayStatus> ObjPaymentStatus = new ObservableCollection<PaymentGateWayStatus>();
        public PaymentGatewayWebView(PayGatewayDetails vm)
        {
            try
            {
                // The binding context is set before InitializeComponent so XAML bindings resolve
                // against the gateway details from the start.
                BindingContext = vm;
                InitializeComponent();
                hybridWebView.objPayGatewayDetails = vm;
                // Registers MakePayment as the callback the web view invokes with gateway
                // messages.
                hybridWebView.RegisterAction(MakePayment);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("PaymentGatewayWebView : " + ex.Message);
            }
        }
        private ClosePaymentGatewayPopup ObjClosePaymentPage;

        public async void MakePayment(string temp)
        {
			string[] ObjGatewayResponse;
            try
            {
				 // Field 0 is the message kind. A null string makes Split throw, and the outer
				 // catch logs it.
				 ObjGatewayResponse = temp.Split('|');
				OnSuccesCall ObjSCall = new OnSuccesCall {
					Message = ObjGatewayResponse[0]
				};
                // The "TransID" comparison is case-sensitive after trimming. The success and
                // failure checks below ignore case.
                if (ObjSCall.Message.Trim() == "TransID")
                {
                    // In this message, field 1 is the transaction id and field 2 the order id.
                    UpdatePayUTxnid ObjPayUTxnid = new UpdatePayUTxnid {
                        OrderId = ObjGatewayResponse[2],
                        TxnId = ObjGatewayResponse[1],
                        hash = ObjGatewayResponse[3]
                    };
                    string responseData = await WebServiceCall.GetDataFromAPI("UpdateTransaction", ObjPayUTxnid);
                    // The server reply is parsed as PayGatewayDetails but does not change the
                    // page.
                    PayGatewayDetails ObjDetails = JsonConvert.DeserializeObject<PayGatewayDetails>(responseData);
                }
                else if (ObjSCall.Message.Trim().ToLower() == "success")
                {
                    // UI changes are marshalled to the main thread. An exception in the lambda is
                    // caught here, not by the outer catch.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        try
                        {
                            IsSuccess = true;
                            hybridWebView.IsVisible = false;
                            GrdPaymentDetails.IsVisible = true;
                            BoxTransMsg.BackgroundColor = Color.FromHex("#95B75D");
                            // Needs at least six fields. For example, "success|O1|P1|100|x|Paid"
                            // shows the label "Paid" and the rows O1, P1, 100, the current time
                            // and "success". Fewer fields throw IndexOutOfRangeException, which is
                            // logged before any row is added.
                            lblTransMsg.Text = ObjGatewayResponse[5];
                            ObjPaymentStatus.Clear();
							// Unlike the TransID message, field 1 is the order id and field 2 the
							// payment id.
							ObjPaymentStatus.Add(new PaymentGateWayStatus { HeaderName = "Order Id", Values = ObjGatewayResponse[1] });
							ObjPaymentStatus.Add(new PaymentGateWayStatus { HeaderName = "Payment Id", Values = ObjGatewayResponse[2] });
							ObjPaymentStatus.Add(new PaymentGateWayStatus { HeaderName = "Amount", Values = ObjGatewayResponse[3] });
							ObjPaymentStatus.Add(new PaymentGateWayStatus { HeaderName = "Date And Time", Values = DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt") });
							ObjPaymentStatus.Add(new PaymentGateWayStatus { HeaderName = "Status", Values = ObjGatewayResponse[0] });
                            List_PaymentDetails.ItemsSource = ObjPaymentStatus;
                        }
                        catch (Exception ex)
                        {
							ModCommon.TraceLog("PaymentGatewayWebView MakePayment - OnSuccess : " + ex.Message);
                        }
                    });
                }
				else if (ObjSCall.Message.Trim().ToLower() == "failure")
				{
					Device.BeginInvokeOnMainThread(() => {
						try
						{
							IsSuccess = false;
							hybridWebView.IsVisible = false;
							GrdPaymentDetails.IsVisible = true;
							BoxTransMsg.BackgroundColor = Color.FromHex("#b64645");
							lblTransMsg.Text = ObjGatewayResponse[5];
							ObjPaymentStatus.Clear();
							ObjPaymentStatus.Add(new PaymentGateWayStatus { HeaderName = "Order Id", Values = ObjGatewayResponse[1] });
							ObjPaymentStatus.Add(new PaymentGateWayStatus { HeaderName = "Payment Id", Values = ObjGatewayResponse[2] });
							ObjPaymentStatus.Add(new PaymentGateWayStatus { HeaderName = "Amount", Values = ObjGatewayResponse[3] });
							ObjPaymentStatus.Add(new PaymentGateWayStatus { HeaderName = "Date And Time", Values = DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt") });
							ObjPaymentStatus.Add(new PaymentGateWayStatus { HeaderName = "Status", Values = ObjGatewayResponse[0] });
							List_PaymentDetails.ItemsSource = ObjPaymentStatus;
						}
						catch (Exception ex)
						{
							ModCommon.TraceLog("PaymentGatewayWebView MakePayment - OnFailure : " + ex.Message);
						}
					});
				}
            }
            catch (Exception ex)
            {
				ModCommon.TraceLog("PaymentGatewayWebView MakePayment : " + ex.Message);
            }
        }
		public class PaymentGateWayStatus : ChangePropertyClass
		{
			public string HeaderName { get; set; }
			public string Values { get; set; }
		}
		/// <summary>
		/// Persists across calls, so colours follow the order in which cells appear, not their row
		/// index.
		/// </summary>
		bool IsRowEven = false;
		private void Cell_OnAppearing(object sender, EventArgs e)
        {
            try
            {
                ViewCell ObjCell = (ViewCell)sender;
                if (ObjCell.View != null)
                {
                    if (IsRowEven)
                    {
                        ObjCell.View.BackgroundColor = Color.FromHex("#262632");
                    }
                    else
                    {
                        ObjCell.View.BackgroundColor = Color.FromHex("#292D33");
                    }
                }
                // Toggled even when the cell has no view, which keeps the alternation in step.
                IsRowEven = !IsRowEven;
            }
            catch (Exception)
            {
            }
        }

		private void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			try
			{
				var item = e.Item;    
			}
			catch (Exception ex)
			{
				ModCommon.TraceLog("Error PaymentGatewayWebView-Handle_ItemTapped " + ex.Message);
			}
		}
        private async void OnBtnClosePage(VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {
                // Listeners are told only about successful payments. The page is popped in both
                // cases.
                if(IsSuccess)
                {
                    PopupClose?.Invoke();
                }
                await Navigation.PopModalAsync();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("PaymentGatewayWebView OnBtnConfirmPopup : " + ex.Message);
            }
        }

		/// <summary>
		/// Defaults to false. It is written only inside the main-thread callbacks of MakePayment.
		/// </summary>
		bool IsSuccess ;

		protected override bool OnBackButtonPressed()
		{
			try
			{
				// While the confirmation popup is open, further back presses are swallowed without
				// opening another one.
				if (ObjClosePaymentPage != null)
				{
					if (ObjClosePaymentPage.IsPageOpen)
					{
						return true;
					}
				}
				Device.BeginInvokeOnMainThread(async () => {
					try
					{
						ObjClosePaymentPage = new ClosePaymentGatewayPopup();
						// Confirming in the popup runs PopupCloseCommand, which pops this page.
						ObjClosePaymentPage.PopupClose += PopupCloseCommand;
						ObjClosePaymentPage.IsPageOpen = true;
						await PopupNavigation.Instance.PushAsync(ObjClosePaymentPage, true);
					}
					catch (Exception ex)
					{
						ModCommon.TraceLog("Error PaymentGatewayWebView-OnBackButtonPressed[INNER] " + ex.Message);
					}
				});
			}
			catch (Exception ex)
			{
				ModCommon.TraceLog("Error PaymentGatewayWebView-OnBackButtonPressed " + ex.Message);
			}
			// Always returns true, so the platform never performs its own back navigation; leaving
			// the page happens only through the popup or the close button.
			return true;
		}

		async System.Threading.Tasks.Task PopupCloseCommand()
		{
			try
			{
				// Pops without animation. PopupClose is not raised on this path, even after a
				// successful payment.
				await Navigation.PopModalAsync(false);
			}
			catch (Exception ex)
			{
				ModCommon.TraceLog("Error PaymentGatewayWebView-PopupCloseCommand " + ex.Message);
			}
		}
	}
}
