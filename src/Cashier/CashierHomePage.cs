using System;
using System.Collections;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Cashier;
using WelmeRa.Views.PopUp;

namespace WelmeRa.Views.Cashier
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CashierHomePage : ContentPage
    {
        private readonly CashierViewModel vm = new CashierViewModel();
        private IEnumerable _TransHistoryListForDeposit;
        private BankDetailList _BankDetailList;
        private CancelWithdrawRequest ObjCancelWithdrawRequest;
        private WithdrawConfirmPopup ObjWithdrawConfirmPopup;
        /// <summary>A third of the 2 MB a bank document may have (GetFileSize refuses over three times this).</summary>
        private const double MaxLength = 2 * 1024 * 1024 / 3d;
        private string BindEmailFromTab;

        /// <summary>The cashier, opened on the tab named by Header: DASHBOARD, DEPOSIT, WITHDRAW, KYCDocument, ADDBANK or BANKDETAILS.</summary>
        public CashierHomePage(string Header)
        {
            BindingContext = vm;
            InitializeComponent();
            BindEmailFromTab = Header;
            vm.OpenPaymentGateway = OpenPaymentGateway;
            vm.ShowWithdrawConfirmPopup = OnShowWithdrawConfirmPopup;
            DepositListCollectionView.ItemTemplate = CreateTransactionTemplate();
            HistoryList.ItemTemplate = new DataTemplate(() => new TransactionCellTemplate { parentValues = new object[] { this } }.LoadDataTemplate());
            _ = LoadBankDetails();
            SetTabs(Header);
        }

        private sealed partial class TransactionCellTemplate
        {
            internal object[] parentValues;
        }

        /// <summary>Reads the saved banks; false when the call failed.</summary>
        private async Task<bool> LoadBankDetails()
        {
            try
            {
                _BankDetailList = await vm.GetBankDetails();
                return true;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-LoadBankDetails " + ex.Message);
                return false;
            }
        }

        /// <summary>Reads the saved banks again, then opens the add-bank tab if one more may be added.</summary>
        private async void GetBankDetails()
        {
            if (await LoadBankDetails())
                OnBankDetails();
        }

        private void OnTabTapped(object sender, EventArgs args) => SetTabs((string)((TappedEventArgs)args).Parameter);

        private void OnRefillPlayMoney(object sender, EventArgs args) => OnTapSelectBank();

        private async Task OpenPaymentGateway(PayGatewayDetails Order)
        {
            var gateway = new PaymentGatewayWebView(Order);
            gateway.PopupClose += OnPaymentSucccessfull;
            await Navigation.PushModalAsync(gateway);
        }

        /// <summary>The server has the account of the chosen bank: it is shown as saved, not typed.</summary>
        private void DisableAcctNumFieldWithDraw()
        {
            txtAccountNumber.IsEnabled = false;
            txtAccountHoldName.IsEnabled = false;
        }

        private void BindDashBoardData()
        {
            var player = App.objMainUserViewModel;
            lblCash.Text = $"Cash: ₮ {player.PlayerChip:n2}";
            lblSaintPoints.Text = $"Saint points: {player.VIPChips:n2}";
            lblVIPPoints.Text = $"VIP level: {player.VIPLevel}";
            lblTourneyChips.Text = $"Tourney chips: {player.PlayerTourneyChips:n2}";
            lblYourIP.Text = $"Your IP: {ModCommon.MyIPAddress}";
            lblAvailCredit.Text = $"Available: ₮ {player.PlayerChip:n2}";
            lblCreditATable.Text = $"At tables: ₮ {player.PlayerInGameChip:n2}";
            lblTotalCredit.Text = $"Total: ₮ {player.PlayerChip + player.PlayerInGameChip:n2}";
            lblPPoints.Text = $"Play points: {player.PlayerPlayChip:n2}";
            lblRealBonus.Text = $"Bonus: ₮ {player.PlayerBonus:n2}";
            lblTourChips.Text = $"Tourney credit: {player.PlayerTourneyChips:n2}";
        }

        private async void GetHistory()
        {
            try
            {
                HistoryList.ItemsSource = await vm.ShowTransactionHistory();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-GetHistory " + ex.Message);
            }
        }

        /// <summary>The gateways' note on withdrawals, under the withdraw form.</summary>
        private async void GetPaymentgatewayNotes()
        {
            try
            {
                vm.WithdrawMsg = await vm.GetPaymentgatewayNotes();
                vm.IsShowWithdrawMsg = !string.IsNullOrEmpty(vm.WithdrawMsg);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-GetPaymentgatewayNotes " + ex.Message);
            }
        }
    }
}
