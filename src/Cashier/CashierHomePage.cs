/*
 * The cashier page, bound to its own CashierViewModel. The constructor gives the view model two
 * callbacks into the page, for opening a payment gateway and the withdraw confirmation, and sets
 * the list templates. It then starts loading the saved banks without waiting and opens the
 * requested tab. Bank details, history and gateway notes each come from the view model. Failures
 * are written to the trace log, and the page keeps what it already showed. The dashboard labels
 * are bound live to the app's player object and do not copy its figures.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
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
            // BindingContext is set before InitializeComponent, so the XAML's bindings resolve
            // against vm as they are created.
            BindingContext = vm;
            InitializeComponent();
            BindEmailFromTab = Header;
            // The view model calls back into the page through these two delegates. They are set
            // here, before any tab can start an action that needs them.
            vm.OpenPaymentGateway = OpenPaymentGateway;
            vm.ShowWithdrawConfirmPopup = OnShowWithdrawConfirmPopup;
            DepositListCollectionView.ItemTemplate = CreateTransactionTemplate();
            // Each history row receives the page through parentValues, so its template can reach
            // page members.
            HistoryList.ItemTemplate = new DataTemplate(() => new TransactionCellTemplate { parentValues = new object[] { this } }.LoadDataTemplate());
            // The task is not awaited, and LoadBankDetails catches its own errors. SetTabs
            // therefore runs at once, and _BankDetailList can still be null while the first tab
            // shows.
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
            // The result tells GetBankDetails whether to go on. Any exception, such as a failed
            // call, yields false and leaves _BankDetailList as it was.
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
            // OnBankDetails runs only after a successful reload. After a failed one the current
            // tab stays.
            if (await LoadBankDetails())
                OnBankDetails();
        }

        /// <summary>
        /// The tap's parameter must be a string tab name, for example "DEPOSIT", which SetTabs
        /// opens.
        /// </summary>
        private void OnTabTapped(object sender, EventArgs args) => SetTabs((string)((TappedEventArgs)args).Parameter);

        private void OnRefillPlayMoney(object sender, EventArgs args) => OnTapSelectBank();

        private async Task OpenPaymentGateway(PayGatewayDetails Order)
        {
            var gateway = new PaymentGatewayWebView(Order);
            // The handler is attached before the push, so the page hears the gateway's PopupClose
            // whenever it fires.
            gateway.PopupClose += OnPaymentSucccessfull;
            await Navigation.PushModalAsync(gateway);
        }

        /// <summary>The server has the account of the chosen bank: it is shown as saved, not typed.</summary>
        private void DisableAcctNumFieldWithDraw()
        {
            txtAccountNumber.IsEnabled = false;
            txtAccountHoldName.IsEnabled = false;
        }

        /// <summary>The dashboard's figures follow the player's, as the lobby socket's CREDITINFO changes them.</summary>
        private void BindDashBoardData()
        {
            var player = App.objMainUserViewModel;
            // Each label's text follows one property of the player object through the given
            // format. It updates as that object reports changes.
            void Bind(Label label, string path, string format) => label.SetBinding(Label.TextProperty, new Binding(path, source: player, stringFormat: format));
            // For example, a PlayerChip of 1234.5 shows as "Cash: ₮ 1,234.50" under the n2 format,
            // with the separators depending on culture.
            Bind(lblCash, nameof(player.PlayerChip), "Cash: ₮ {0:n2}");
            Bind(lblSaintPoints, nameof(player.VIPChips), "Saint points: {0:n2}");
            Bind(lblVIPPoints, nameof(player.VIPLevel), "VIP level: {0}");
            Bind(lblTourneyChips, nameof(player.PlayerTourneyChips), "Tourney chips: {0:n2}");
            // The IP is set once as plain text, so it does not change while the page is open.
            lblYourIP.Text = $"Your IP: {ModCommon.MyIPAddress}";
            Bind(lblAvailCredit, nameof(player.PlayerChip), "Available: ₮ {0:n2}");
            Bind(lblCreditATable, nameof(player.PlayerInGameChip), "At tables: ₮ {0:n2}");
            // The total is computed from the two figures, not stored. With 100 available and 25.5
            // at tables it shows "Total: ₮ 125.50", and it recomputes when either figure changes.
            lblTotalCredit.SetBinding(Label.TextProperty, new MultiBinding
            {
                Bindings = { new Binding(nameof(player.PlayerChip), source: player), new Binding(nameof(player.PlayerInGameChip), source: player) },
                Converter = new SumConverter(),
                ConverterParameter = "Total: ₮ {0:n2}"
            });
            Bind(lblPPoints, nameof(player.PlayerPlayChip), "Play points: {0:n2}");
            Bind(lblRealBonus, nameof(player.PlayerBonus), "Bonus: ₮ {0:n2}");
            Bind(lblTourChips, nameof(player.PlayerTourneyChips), "Tourney credit: {0:n2}");
        }

        /// <summary>The sum of the bound figures, in the format given as the parameter.</summary>
        private sealed class SumConverter : IMultiValueConverter
        {
            public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) =>
                string.Format((string)parameter, values.OfType<double>().Sum());

            /// <summary>
            /// The binding is one-way, from player to label, so nothing converts back.
            /// </summary>
            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotSupportedException();
        }

        private async void GetHistory()
        {
            try
            {
                // The list is replaced only when the call returns. On failure it keeps its
                // previous items.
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
                // The note is hidden when the server's text is null or empty.
                vm.IsShowWithdrawMsg = !string.IsNullOrEmpty(vm.WithdrawMsg);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-GetPaymentgatewayNotes " + ex.Message);
            }
        }
    }
}
