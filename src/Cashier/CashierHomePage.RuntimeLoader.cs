/*
 * Binds the page's named XAML elements to its fields. The page's XAML is loaded into this
 * instance, then each named control is looked up in the page's name scope and cast to its field's
 * type. These fields feed the handlers in the other part of CashierHomePage, which hide the
 * containers and box images found here and toggle the add-bank controls. The lookups must follow
 * the load, because names are registered while the XAML is parsed.
 */
namespace WelmeRa.Views.Cashier {
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml.Diagnostics;
    using Xamarin.Forms.Internals;
    using Xamarin.Forms.Xaml;
    
    
    [Xamarin.Forms.Xaml.XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    [Xamarin.Forms.Xaml.XamlFilePathAttribute("Views\\Cashier\\CashierHomePage.xaml")]
    public partial class CashierHomePage : global::Xamarin.Forms.ContentPage {
        
        /// <summary>
        /// A name missing from the XAML leaves its field null. An element whose type differs from
        /// the field makes the cast throw, so the names and types here must match the markup.
        /// </summary>
        private void __InitComponentRuntime() {
            // Must run first: it builds the visual tree and fills the name scope that every
            // following lookup reads.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(CashierHomePage));
            this.GlobalGrid = this.FindByName<global::Xamarin.Forms.Grid>("GlobalGrid");
            this.MenuGrid = this.FindByName<global::Xamarin.Forms.Grid>("MenuGrid");
            // Menu entries come in triples of icon image, label and box image: Deposit, ImgContact
            // with BankDetails, ImgSett with KYC, Withdraw, ImgProfile with Dashboard, and
            // AddBank. HideAllTabs sets all six box images to zero opacity.
            this.ImgDeposit = this.FindByName<global::Xamarin.Forms.Image>("ImgDeposit");
            this.lblDeposit = this.FindByName<global::Xamarin.Forms.Label>("lblDeposit");
            this.DepositBox = this.FindByName<global::Xamarin.Forms.Image>("DepositBox");
            this.ImgContact = this.FindByName<global::Xamarin.Forms.Image>("ImgContact");
            this.lblBankDetails = this.FindByName<global::Xamarin.Forms.Label>("lblBankDetails");
            this.BankDetailsBox = this.FindByName<global::Xamarin.Forms.Image>("BankDetailsBox");
            this.ImgSett = this.FindByName<global::Xamarin.Forms.Image>("ImgSett");
            this.lblKYC = this.FindByName<global::Xamarin.Forms.Label>("lblKYC");
            this.KYCBox = this.FindByName<global::Xamarin.Forms.Image>("KYCBox");
            this.ImgWithdraw = this.FindByName<global::Xamarin.Forms.Image>("ImgWithdraw");
            this.lblWithdraw = this.FindByName<global::Xamarin.Forms.Label>("lblWithdraw");
            this.WithdrawBox = this.FindByName<global::Xamarin.Forms.Image>("WithdrawBox");
            this.ImgProfile = this.FindByName<global::Xamarin.Forms.Image>("ImgProfile");
            this.lblDashboard = this.FindByName<global::Xamarin.Forms.Label>("lblDashboard");
            this.DashboardBox = this.FindByName<global::Xamarin.Forms.Image>("DashboardBox");
            this.ImgAddBank = this.FindByName<global::Xamarin.Forms.Image>("ImgAddBank");
            this.lblAddBank = this.FindByName<global::Xamarin.Forms.Label>("lblAddBank");
            this.AddBankBox = this.FindByName<global::Xamarin.Forms.Image>("AddBankBox");
            this.TabTitle = this.FindByName<global::Xamarin.Forms.Label>("TabTitle");
            // HideAllTabs hides nine containers: DepositListCollectionView, WithdrawMoney,
            // KYCDocument, UploadDocuments, BankDetails, UploadDocumentsOnBackDetails, Profile,
            // AddBank and AddBankHideFrame. They mix CollectionView, ScrollView and Grid types, so
            // each lookup names its own type.
            this.DepositListCollectionView = this.FindByName<global::Xamarin.Forms.CollectionView>("DepositListCollectionView");
            this.WithdrawMoney = this.FindByName<global::Xamarin.Forms.ScrollView>("WithdrawMoney");
            this.BtnWithdraw = this.FindByName<global::Xamarin.Forms.Image>("BtnWithdraw");
            this.LblWBank = this.FindByName<global::Xamarin.Forms.Label>("LblWBank");
            this.LblAccountNumber = this.FindByName<global::Xamarin.Forms.Label>("LblAccountNumber");
            this.LblIconWithdraw = this.FindByName<global::Xamarin.Forms.Image>("LblIconWithdraw");
            // These three entries use the app's NativeEntry control type, so the cast targets
            // WelmeRa.NativeControls rather than a stock Xamarin.Forms Entry.
            this.lblEnterAmount = this.FindByName<global::WelmeRa.NativeControls.NativeEntry>("lblEnterAmount");
            this.txtAccountNumber = this.FindByName<global::WelmeRa.NativeControls.NativeEntry>("txtAccountNumber");
            this.txtAccountHoldName = this.FindByName<global::WelmeRa.NativeControls.NativeEntry>("txtAccountHoldName");
            // BtnWithdrawMoney is cast to the app's SubmitImage type from
            // WelmeRa.Views.ActionButton.
            this.BtnWithdrawMoney = this.FindByName<global::WelmeRa.Views.ActionButton.SubmitImage>("BtnWithdrawMoney");
            this.KYCDocument = this.FindByName<global::Xamarin.Forms.ScrollView>("KYCDocument");
            this.lblkycomplete = this.FindByName<global::Xamarin.Forms.Label>("lblkycomplete");
            this.UploadDocuments = this.FindByName<global::Xamarin.Forms.Grid>("UploadDocuments");
            this.KYCMessageLbl = this.FindByName<global::Xamarin.Forms.Label>("KYCMessageLbl");
            this.kycButton = this.FindByName<global::Xamarin.Forms.Image>("kycButton");
            this.AddKycImage = this.FindByName<global::Xamarin.Forms.Image>("AddKycImage");
            this.KYCButtonLbl = this.FindByName<global::Xamarin.Forms.Label>("KYCButtonLbl");
            this.BankDetails = this.FindByName<global::Xamarin.Forms.ScrollView>("BankDetails");
            this.lblAccountName = this.FindByName<global::Xamarin.Forms.Label>("lblAccountName");
            this.lblAccountNumber = this.FindByName<global::Xamarin.Forms.Label>("lblAccountNumber");
            this.lblBankName = this.FindByName<global::Xamarin.Forms.Label>("lblBankName");
            this.ImgSelctBank = this.FindByName<global::Xamarin.Forms.Image>("ImgSelctBank");
            this.TextSelectBnkName = this.FindByName<global::Xamarin.Forms.Label>("TextSelectBnkName");
            this.UploadDocumentsOnBackDetails = this.FindByName<global::Xamarin.Forms.Grid>("UploadDocumentsOnBackDetails");
            this.lblFirstAddBankReq = this.FindByName<global::Xamarin.Forms.Label>("lblFirstAddBankReq");
            // OnBankDetailsImg, AddBnkImage and LblOnBankDetails are the three controls that
            // OnBankDetails disables while it checks the bank count.
            this.OnBankDetailsImg = this.FindByName<global::Xamarin.Forms.Image>("OnBankDetailsImg");
            this.AddBnkImage = this.FindByName<global::Xamarin.Forms.Image>("AddBnkImage");
            this.LblOnBankDetails = this.FindByName<global::Xamarin.Forms.Label>("LblOnBankDetails");
            // Profile is followed by an avatar image pair, a run of labels for balances, points
            // and account details, and HistoryList.
            this.Profile = this.FindByName<global::Xamarin.Forms.ScrollView>("Profile");
            this.BG_PlayerAvatar = this.FindByName<global::Xamarin.Forms.Image>("BG_PlayerAvatar");
            this.PlayerAvatar = this.FindByName<global::Xamarin.Forms.Image>("PlayerAvatar");
            this.lblCash = this.FindByName<global::Xamarin.Forms.Label>("lblCash");
            this.lblSaintPoints = this.FindByName<global::Xamarin.Forms.Label>("lblSaintPoints");
            this.lblVIPPoints = this.FindByName<global::Xamarin.Forms.Label>("lblVIPPoints");
            this.lblTourneyChips = this.FindByName<global::Xamarin.Forms.Label>("lblTourneyChips");
            this.lblMemberSince = this.FindByName<global::Xamarin.Forms.Label>("lblMemberSince");
            this.lblHandsPlayed = this.FindByName<global::Xamarin.Forms.Label>("lblHandsPlayed");
            this.lblAgent = this.FindByName<global::Xamarin.Forms.Label>("lblAgent");
            this.lblYourIP = this.FindByName<global::Xamarin.Forms.Label>("lblYourIP");
            this.lblCredits = this.FindByName<global::Xamarin.Forms.Label>("lblCredits");
            this.lblAvailCredit = this.FindByName<global::Xamarin.Forms.Label>("lblAvailCredit");
            this.lblCreditATable = this.FindByName<global::Xamarin.Forms.Label>("lblCreditATable");
            this.lblTotalCredit = this.FindByName<global::Xamarin.Forms.Label>("lblTotalCredit");
            this.lblPPoints = this.FindByName<global::Xamarin.Forms.Label>("lblPPoints");
            this.lblRealBonus = this.FindByName<global::Xamarin.Forms.Label>("lblRealBonus");
            this.lblTourChips = this.FindByName<global::Xamarin.Forms.Label>("lblTourChips");
            this.lblHistory = this.FindByName<global::Xamarin.Forms.Label>("lblHistory");
            this.HistoryList = this.FindByName<global::Xamarin.Forms.ListView>("HistoryList");
            this.AddBank = this.FindByName<global::Xamarin.Forms.ScrollView>("AddBank");
            // Add-bank inputs for account name, number and IFSC, also of the NativeEntry type.
            this.EntryAccountName = this.FindByName<global::WelmeRa.NativeControls.NativeEntry>("EntryAccountName");
            this.EntryAccountNumber = this.FindByName<global::WelmeRa.NativeControls.NativeEntry>("EntryAccountNumber");
            this.EntryIFSC = this.FindByName<global::WelmeRa.NativeControls.NativeEntry>("EntryIFSC");
            this.Lblsave = this.FindByName<global::Xamarin.Forms.Label>("Lblsave");
            this.lblAdBankNote = this.FindByName<global::Xamarin.Forms.Label>("lblAdBankNote");
            // AddBankLoder here and TabPageLoder at the end are the two ActivityIndicator fields.
            // PageLoader in between is the app's own LoadingPage view type.
            this.AddBankLoder = this.FindByName<global::Xamarin.Forms.ActivityIndicator>("AddBankLoder");
            this.AddBankHideFrame = this.FindByName<global::Xamarin.Forms.Grid>("AddBankHideFrame");
            this.StatusMessage = this.FindByName<global::Xamarin.Forms.Label>("StatusMessage");
            this.PageLoader = this.FindByName<global::WelmeRa.Views.CommanPages.LoadingPage>("PageLoader");
            // TabPageLoder is the last lookup. A control added to the XAML needs a field and a
            // matching FindByName line here to be bound to a field.
            this.TabPageLoder = this.FindByName<global::Xamarin.Forms.ActivityIndicator>("TabPageLoder");
        }
    }
}
