/*
 * Holds the cashier screen's bound state and makes its web calls: deposits, bank lists, saved
 * accounts, pending and new withdraws, player-to-player transfers and KYC uploads. Every web call
 * starts from Request(), which fills the skin id and the user's email as NickName, and then adds
 * its own fields. Properties raise PropertyChanged through SetProperty only when their value
 * changes. Deposits go out through the OpenPaymentGateway callback, and withdraws through
 * ShowWithdrawConfirmPopup; a withdraw started by CheckWithdrawCriteria completes only once
 * InitializeWithdrawProcess runs. lastOrder keeps the latest deposit order so GetRefrenceId can
 * show its reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.WebCall;
using Xamarin.Forms;

namespace WelmeRa.ViewModels.Cashier
{
    /// <summary>The cashier's state and its web calls: deposit, withdraw, banks, transfers and KYC documents.</summary>
    public class CashierViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// One bank row for the pickers; Index is its place in the list it was built from (see
        /// ToRows). Only the two opacity values notify bindings when set; they start at 1 and 0.
        /// </summary>
        public class AllBanks : ChangePropertyClass
        {
            private int imageOpacity1 = 1;
            private int imageOpacity2;

            public string MyBankName { get; set; }
            public string BankID { get; set; }
            public int Index { get; set; }
            public int ImageOpacity1 { get => imageOpacity1; set { imageOpacity1 = value; OnPropertyChanged(); } }
            public int ImageOpacity2 { get => imageOpacity2; set { imageOpacity2 = value; OnPropertyChanged(); } }
        }

        #region Page state
        private bool isEnablePage = true, isShowLoadrPage, isShowWithdrawMsg, isPendingReqTransExists, isShowPendingWithdrawReqBtn;
        private string tabTitle, withdrawMsg, kycNote;
        public bool IsEnablePage { get => isEnablePage; set => SetProperty(ref isEnablePage, value); }
        public bool IsShowLoadrPage { get => isShowLoadrPage; set => SetProperty(ref isShowLoadrPage, value); }
        public bool IsShowWithdrawMsg { get => isShowWithdrawMsg; set => SetProperty(ref isShowWithdrawMsg, value); }
        public bool IsPendingReqTransExists { get => isPendingReqTransExists; set => SetProperty(ref isPendingReqTransExists, value); }
        public bool IsShowPendingWithdrawReqBtn { get => isShowPendingWithdrawReqBtn; set => SetProperty(ref isShowPendingWithdrawReqBtn, value); }
        public string TabTitle { get => tabTitle; set => SetProperty(ref tabTitle, value); }
        public string WithdrawMsg { get => withdrawMsg; set => SetProperty(ref withdrawMsg, value); }
        public string KYCNote { get => kycNote; set => SetProperty(ref kycNote, value); }
        #endregion

        #region Deposit
        private string paymentGatewayType, depositAmount;
        private AllBanks selectedBank;
        private IEnumerable<AllBanks> allBankList;
        public string PaymentGatewayType { get => paymentGatewayType; set => SetProperty(ref paymentGatewayType, value); }
        /// <summary>
        /// Kept as text as typed; OnDeposit parses it with the current culture at the moment of the
        /// deposit.
        /// </summary>
        public string DepositAmount { get => depositAmount; set => SetProperty(ref depositAmount, value); }
        public AllBanks SelectedBank { get => selectedBank; set => SetProperty(ref selectedBank, value); }
        public IEnumerable<AllBanks> AllBankList { get => allBankList; set => SetProperty(ref allBankList, value); }
        public ICommand DepositCommand { get; }
        /// <summary>Set by the cashier page: shows the gateway's page for a deposit order.</summary>
        public Func<PayGatewayDetails, Task> OpenPaymentGateway;
        /// <summary>
        /// The latest order handed to OpenPaymentGateway; null until a deposit passes every check,
        /// and read by GetRefrenceId.
        /// </summary>
        private PayGatewayDetails lastOrder;
        #endregion

        #region Banks and documents
        private string bankStatus, kycStatus, selectedBankName = "Select Bank", bankName, accountName, accountNumber, ifscCode, branchName, userCity, accountType, showBankAddress, bankDocPathName;
        private int bankListCount, bankIndex;
        private IEnumerable<AllBanks> savedBankList;
        /// <summary>
        /// Starts as the add-file picture; the string converts implicitly to a file ImageSource.
        /// </summary>
        private ImageSource bankDocImg = "AddFiles.png";
        public string BankStatus { get => bankStatus; set => SetProperty(ref bankStatus, value); }
        public string KYCStatus { get => kycStatus; set => SetProperty(ref kycStatus, value); }
        public int BankListCount { get => bankListCount; set => SetProperty(ref bankListCount, value); }
        public IEnumerable<AllBanks> SavedBankList { get => savedBankList; set => SetProperty(ref savedBankList, value); }
        public ObservableCollection<AllBanks> WithdrawSavedBankList { get; set; }
        public string SelectedBankName { get => selectedBankName; set => SetProperty(ref selectedBankName, value); }
        public int BankIndex { get => bankIndex; set => SetProperty(ref bankIndex, value); }
        public string BankName { get => bankName; set => SetProperty(ref bankName, value); }
        public string AccountName { get => accountName; set => SetProperty(ref accountName, value); }
        public string AccountNumber { get => accountNumber; set => SetProperty(ref accountNumber, value); }
        public string IFSCCode { get => ifscCode; set => SetProperty(ref ifscCode, value); }
        public string BranchName { get => branchName; set => SetProperty(ref branchName, value); }
        public string UserCity { get => userCity; set => SetProperty(ref userCity, value); }
        public string AccountType { get => accountType; set => SetProperty(ref accountType, value); }
        public string ShowBankAddress { get => showBankAddress; set => SetProperty(ref showBankAddress, value); }
        public ImageSource BankDocImg { get => bankDocImg; set => SetProperty(ref bankDocImg, value); }
        public string BankDocPathName { get => bankDocPathName; set => SetProperty(ref bankDocPathName, value); }
        public byte[] BankDocImageArray { get; set; }
        #endregion

        #region KYC
        private string panCardNumber, adharCardNumber, playerFirstName, playerLastName;
        public string PANCardNumber { get => panCardNumber; set => SetProperty(ref panCardNumber, value); }
        public string AdharCardNumber { get => adharCardNumber; set => SetProperty(ref adharCardNumber, value); }
        public string PlayerFirstName { get => playerFirstName; set => SetProperty(ref playerFirstName, value); }
        public string PlayerLastName { get => playerLastName; set => SetProperty(ref playerLastName, value); }
        #endregion

        #region Withdraw
        /// <summary>
        /// SavedBankName is what WithdrawRequest sends as the bank, and it starts as the "Select
        /// Bank" placeholder text.
        /// </summary>
        private string savedBankName = "Select Bank", savedAccountNumber = "***************", withdrawIFSCCode, bankAccountNumber, bankAccountName, withdrawAmount, withdrawAcctNo, password;
        private PlayerPendingTransactions objPendingWithdrawTrans;
        public string SavedBankName { get => savedBankName; set => SetProperty(ref savedBankName, value); }
        public string SavedAccountNumber { get => savedAccountNumber; set => SetProperty(ref savedAccountNumber, value); }
        public string WithdrawIFSCCode { get => withdrawIFSCCode; set => SetProperty(ref withdrawIFSCCode, value); }
        public string BankAccountNumber { get => bankAccountNumber; set => SetProperty(ref bankAccountNumber, value); }
        public string BankAccountName { get => bankAccountName; set => SetProperty(ref bankAccountName, value); }
        public string WithdrawAmount { get => withdrawAmount; set => SetProperty(ref withdrawAmount, value); }
        public string WithdrawAcctNo { get => withdrawAcctNo; set => SetProperty(ref withdrawAcctNo, value); }
        public string Password { get => password; set => SetProperty(ref password, value); }
        public PlayerPendingTransactions ObjPendingWithdrawTrans { get => objPendingWithdrawTrans; set => SetProperty(ref objPendingWithdrawTrans, value); }
        /// <summary>Set by the cashier page: asks the player to confirm the withdraw's conditions.</summary>
        public Action<WithdrawConditionsData> ShowWithdrawConfirmPopup;
        /// <summary>
        /// The withdraw waiting for its result: CheckWithdrawCriteria puts a new source here each
        /// time the conditions pass, and InitializeWithdrawProcess completes it.
        /// </summary>
        private TaskCompletionSource<BankTransaction> withdrawResult;
        #endregion

        #region Player to player transfer
        private string opponentPlayerName, transferComments;
        private double opponentPlayerChips;
        public string OpponentPlayerName { get => opponentPlayerName; set => SetProperty(ref opponentPlayerName, value); }
        public double OpponentPlayerChips { get => opponentPlayerChips; set => SetProperty(ref opponentPlayerChips, value); }
        public string TransferComments { get => transferComments; set => SetProperty(ref transferComments, value); }
        #endregion

        public CashierViewModel()
        {
            // The lambda awaits OnDeposit, which catches and logs its own exceptions, so a failed
            // deposit doesn't escape the command.
            DepositCommand = new Command(async () => await OnDeposit());
        }

        /// <summary>
        /// A fresh filter on each call, so fields that one call adds never carry over into another;
        /// the user's values are read at call time.
        /// </summary>
        private static CashierFilter Request() => new CashierFilter
        {
            SkinId = App.objMainUserViewModel.SkinID,
            NickName = App.objMainUserViewModel.UserEmail
        };

        /// <summary>
        /// Index follows the given order: three banks give 0, 1 and 2. ToList builds the rows once;
        /// a lazy Select would make new rows on every enumeration and lose their opacity changes.
        /// </summary>
        private static List<AllBanks> ToRows(IEnumerable<BankDetail> banks)
            => banks.Select((b, i) => new AllBanks { MyBankName = b.BankName, BankID = b.BankID, Index = i }).ToList();

        /// <summary>
        /// Returned as a plain IEnumerable so the page can bind the list directly.
        /// </summary>
        public async Task<IEnumerable> ShowTransactionHistory()
            => await WebServiceCall.GetDataFromAPI<List<TransactionHistory>>("GetTransactionHistory", Request());

        public async Task ShowBankList()
        {
            // Replaces the whole list, so bindings get a single change.
            AllBankList = ToRows(await WebServiceCall.GetDataFromAPI<List<BankDetail>>("GetBankList", Request()));
        }

        public async Task<BankDetailList> GetBankDetails()
        {
            var details = await WebServiceCall.GetDataFromAPI<BankDetailList>("GetBankDetails", Request());
            BankStatus = details.BankStatus;
            KYCStatus = details.KYCStatus;
            // The count comes from the server's saved banks, not from any list shown before.
            BankListCount = details.objdetails.Count;
            // The one row list goes both to SavedBankList and to the shared
            // BankListGeneral.myBankDetails, so both hold the same row objects.
            SavedBankList = BankListGeneral.myBankDetails = ToRows(details.objdetails);
            return details;
        }

        /// <summary>The account saved for the bank, as the JSON text "number|holder", or an empty text.</summary>
        public async Task<string> GetPlayerWithdrawAccountDetials(string BankName)
        {
            var request = Request();
            request.BankName = BankName;
            // Uses the call without a result type, whose string answer is returned as it comes.
            return await WebServiceCall.GetDataFromAPI("GetPlayerWithdrawAccountDetials", request);
        }

        public async Task GetPendingWithdrawRequest()
        {
            ObjPendingWithdrawTrans = await WebServiceCall.GetDataFromAPI<PlayerPendingTransactions>("GetPendingWithdrawRequest", Request());
            // An empty pending list clears the flag, so a finished request stops being shown.
            IsPendingReqTransExists = ObjPendingWithdrawTrans.ObjPendingTransactions.Count > 0;
        }

        /// <summary>
        /// Built afresh for both the criteria check and the withdraw itself, so each sends the
        /// amount, bank, account and password as they stand at that call.
        /// </summary>
        private CashierFilter WithdrawRequest()
        {
            var request = Request();
            // Current-culture parse with thousands separators allowed: "1,500.50" on an en-US
            // device gives 1500.5; empty or unparsable text sends 0.
            request.Amount = double.TryParse(WithdrawAmount, NumberStyles.Number, CultureInfo.CurrentCulture, out var amount) ? amount : 0;
            request.BankName = SavedBankName;
            request.AccountNo = BankAccountNumber;
            request.AccountName = BankAccountName;
            request.Password = Password;
            return request;
        }

        /// <summary>
        /// Asks the server whether the withdraw may go; if it may, the player confirms its conditions and
        /// the request is made (InitializeWithdrawProcess). Answers the request's result, or why it may not go.
        /// </summary>
        public async Task<BankTransaction> CheckWithdrawCriteria()
        {
            // Clears the previous message first, so an old refusal doesn't stay on screen while
            // the check runs.
            IsShowWithdrawMsg = false;
            WithdrawMsg = "";
            var conditions = await WebServiceCall.GetDataFromAPI<WithdrawConditionsData>("CheckWithdrawCriteria", WithdrawRequest());
            // Any status other than "OK" is itself the refusal text: it is shown as is and
            // returned without the withdraw being requested.
            if (conditions.STATUS != "OK")
            {
                WithdrawMsg = conditions.STATUS;
                IsShowWithdrawMsg = true;
                return new BankTransaction { STATUS = conditions.STATUS };
            }
            // Created before the popup opens, so even an InitializeWithdrawProcess that runs at
            // once finds it; the caller's await therefore lasts through the player's answer.
            withdrawResult = new TaskCompletionSource<BankTransaction>();
            // ShowWithdrawConfirmPopup must already be set, or this call throws and the new source
            // is left waiting.
            ShowWithdrawConfirmPopup(conditions);
            return await withdrawResult.Task;
        }

        public async Task InitializeWithdrawProcess()
        {
            var result = await WebServiceCall.GetDataFromAPI<BankTransaction>("WithdrawRequest", WithdrawRequest());
            // With no check waiting, the request is still sent but its result is passed to no one;
            // a source that is already completed ignores later results.
            withdrawResult?.TrySetResult(result);
        }

        public async Task<BankTransaction> SubmitPlayerToPlayerTransfer()
        {
            var request = Request();
            request.OpponentPlayerName = OpponentPlayerName;
            // The chips go out as the number already held, with no text parsing or range check
            // here.
            request.Amount = OpponentPlayerChips;
            request.Comments = TransferComments;
            return await WebServiceCall.GetDataFromAPI<BankTransaction>("PlayerToPlayerTransfer", request);
        }

        public async Task<BankTransaction> UploadKYCDocument(byte[] Document1, byte[] Document2)
        {
            var request = Request();
            request.PANCardNumber = PANCardNumber;
            request.AdharCardNumber = AdharCardNumber;
            request.FirstName = PlayerFirstName;
            request.LastName = PlayerLastName;
            // A missing document goes as null rather than as empty base64 text; three bytes of a
            // document become four base64 characters.
            request.Document1 = Document1 == null ? null : Convert.ToBase64String(Document1);
            request.Document2 = Document2 == null ? null : Convert.ToBase64String(Document2);
            return await WebServiceCall.GetDataFromAPI<BankTransaction>("UploadKYCDocument", request);
        }

        /// <summary>
        /// Returns the gateway notes as the text the server sends.
        /// </summary>
        public async Task<string> GetPaymentgatewayNotes() => await WebServiceCall.GetDataFromAPI<string>("GetPaymentgatewayNotes", Request());

        /// <summary>Opens the chosen gateway for a deposit of the amount into the chosen bank.</summary>
        private async Task OnDeposit()
        {
            try
            {
                // The checks run in order (bank, amount, gateway); the first to fail shows its
                // toast and ends the deposit with no order made.
                if (SelectedBank == null)
                {
                    CustomToast.ShortMessage("Please select a bank.");
                    return;
                }
                // Empty, unparsable, zero or negative amounts all get the same prompt; "250" gives
                // 250.
                if (!double.TryParse(DepositAmount, NumberStyles.Number, CultureInfo.CurrentCulture, out var amount) || amount <= 0)
                {
                    CustomToast.ShortMessage("Please enter the amount.");
                    return;
                }
                if (string.IsNullOrEmpty(PaymentGatewayType))
                {
                    CustomToast.ShortMessage("Please select a payment gateway.");
                    return;
                }
                // The order id is "ORD" followed by a random string, made anew for each deposit
                // attempt.
                var order = new PayGatewayDetails
                {
                    OrderId = "ORD" + ModCommon.GetRandomString(),
                    NickName = App.objMainUserViewModel.UserEmail,
                    Amount = amount,
                    BankID = SelectedBank.BankID,
                    BankName = SelectedBank.MyBankName,
                    Gateway = PaymentGatewayType
                };
                // Invariant culture keeps a dot in the amount, so 1500.5 is written as
                // amount=1500.5 whatever the device language; only the email is URL-encoded.
                order.PaymentURL = string.Format(CultureInfo.InvariantCulture, "{0}/payment/{1}.asp?order={2}&amount={3}&email={4}",
                    ModCommon.BaseURL, order.Gateway, order.OrderId, order.Amount, WebUtility.UrlEncode(order.NickName));
                // Stored before the gateway opens, so GetRefrenceId has the order once the player
                // returns from paying.
                lastOrder = order;
                // OpenPaymentGateway must be set; an exception from it, like any other in this
                // method, is only logged.
                await OpenPaymentGateway(order);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CashierViewModel-OnDeposit " + ex.Message);
            }
        }

        /// <summary>Tells the player the reference of the deposit just paid.</summary>
        public void GetRefrenceId()
        {
            // Before any deposit order nothing is shown; after several, the latest order's id is
            // shown.
            if (lastOrder != null)
                CustomToast.ShortMessage("Deposit done successfully with ReferenceId " + lastOrder.OrderId);
        }

        protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "")
        {
            // Default equality: for the strings and numbers this means equal values, but for the
            // lists and ImageSource it means the same object, so a new list always notifies.
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;
            backingStore = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
