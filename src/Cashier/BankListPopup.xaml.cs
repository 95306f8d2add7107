/*
 * Shows a popup list of banks and reports the tapped one to its caller through one of three
 * events. The constructor takes the bank sequence and a caller tag, and the same sequence feeds
 * both the list view and the selection logic. A tap resets every bank's ImageOpacity pair and
 * flips the tapped bank's pair, so ImageOpacity2 == 1 marks the selection. The caller tag then
 * picks which event is raised with that bank's data before the top popup is closed.
 */
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Linq;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Cashier;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelmeRa.Views.Cashier
{    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BankListPopup : PopupPage
    {
        /// <summary>
        /// Bound as BindingContext, but the list rows come from the constructor argument instead.
        /// </summary>
        CashierViewModel vm = new CashierViewModel();

        /// <summary>
        /// Same object given to BankListView.ItemsSource, so the selection flags set in the tap
        /// handler are set on the displayed items.
        /// </summary>
        IEnumerable<CashierViewModel.AllBanks> BankListData;

        /// <summary>
        /// Compared against three fixed strings in BankListItemTapped; any other value, null
        /// included, raises no event and leaves the popup open.
        /// </summary>
        string CallFromName = null;

        public event BankMenuCommandDelegate BankMenuCommand;
        public event SavedBankMenuCommandDelegate SaveBankMenuCommand;
        public event SelectDeposiBankCommandDelegate SelectDepositBankMenuCommand;

        /// <summary>
        /// TempObj is dynamic, so it must convert to an IEnumerable of AllBanks at run time or the
        /// assignment to BankListData throws.
        /// </summary>
        public BankListPopup(dynamic TempObj,string CallFrom)
        {
            this.BindingContext = vm;
            InitializeComponent();
            BankListView.ItemsSource = TempObj;
            BankListData = TempObj;
            this.CallFromName = CallFrom;
        }

        void BankItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (e.Item == null) return;
                BankListItemTapped(e.Item);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-BankItemTapped " + ex.Message);
            }
        }

        public async void BankListItemTapped(dynamic ObjTemp)
        {
            try
            {
                // Resetting every item first means that, if ObjTemp is one of the list's items,
                // exactly one item carries ImageOpacity2 == 1 after the next two lines.
                foreach (var bank in BankListData)
                {
                    bank.ImageOpacity2 = 0;
                    bank.ImageOpacity1 = 1;
                }

                ObjTemp.ImageOpacity1 = 0;
                ObjTemp.ImageOpacity2 = 1;

                if (CallFromName == "CallFromAddBank")
                {
                    // With a single marked bank both lists have one entry, e.g. tapping the third
                    // bank yields its BankID and name as one-element lists.
                    var SelectedOptionBankIDList = BankListData.Where(x => x.ImageOpacity2 == 1).Select(x => x.BankID).ToList();
                    var SelectedOptionBankNameList = BankListData.Where(x => x.ImageOpacity2 == 1).Select(x => x.MyBankName).ToList();
                    if (SelectedOptionBankIDList.Count > 0)
                    {
                        BankMenuCommand?.Invoke(SelectedOptionBankIDList, SelectedOptionBankNameList);
                        if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
                        {
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                        }
                    }
                }
                else if (CallFromName == "CallFromBankDetails")
                {
                    var SelectedOptionBankNameList = BankListData.Where(x => x.ImageOpacity2 == 1).Select(x => x.MyBankName).ToList();
                    var SelectedOptionBankIndexList = BankListData.Where(x => x.ImageOpacity2 == 1).Select(x => x.Index).ToList();
                    if (SelectedOptionBankNameList.Count > 0)
                    {
                        SaveBankMenuCommand?.Invoke(SelectedOptionBankNameList, SelectedOptionBankIndexList);
                        if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
                        {
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                        }
                    }
                }
                else if (CallFromName == "CallFromSelectDepositBank")
                {
                    // SingleOrDefault would throw if more than one item were marked; the reset
                    // loop keeps this to one, and any exception ends in the catch below.
                    dynamic CommandPara = BankListData.SingleOrDefault(x => x.ImageOpacity2 == 1);
                    if(CommandPara != null)
                    {
                        SelectDepositBankMenuCommand?.Invoke(CommandPara);

                        if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
                        {
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-BankListItemTapped " + ex.Message);
            }
        }

        void OnBtnClosePopup(object sender, System.EventArgs args)
        {
            try
            {
                if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returning false lets the default back-button handling proceed.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return false;
        }
    }
}
