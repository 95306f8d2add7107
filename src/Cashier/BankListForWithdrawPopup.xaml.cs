/*
 * Shows a popup listing a player's saved withdrawal banks, built from a dynamic collection passed
 * to the constructor. Tapping a bank marks it as selected by swapping two opacity values and asks
 * the view model for that bank's saved account details. It then sends a list of strings to the
 * WithdrawBankMenuCommand subscribers and closes the popup. The constructor fills BankListData,
 * which the tap handler reads.
 */
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Cashier;
using Color = Xamarin.Forms.Color;

namespace WelmeRa.Views.Cashier
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BankListForWithdrawPopup : PopupPage
    {
        CashierViewModel vm = new CashierViewModel();
        IEnumerable<CashierViewModel.AllBanks> BankListData;
        public event WithdrawBankMenuCommandDelegate WithdrawBankMenuCommand;
        public event DisableAcctNumFieldWithDrawDelegate DisableAcctNumFieldWithDraw;
        /// <summary>
        /// TempObj must be enumerable, and each item must expose MyBankName and BankID. These are
        /// bound at runtime, so a missing member throws here, outside any catch.
        /// </summary>
        public BankListForWithdrawPopup(dynamic TempObj)
        {
            this.BindingContext = vm;
            InitializeComponent();


            ObservableCollection<CashierViewModel.AllBanks> ObjAllAllBanks = new ObservableCollection<CashierViewModel.AllBanks>();

            foreach (var Data in TempObj)
            {
                ObjAllAllBanks.Add(new CashierViewModel.AllBanks { 

                     MyBankName = Data.MyBankName,
                     BankID = Data.BankID,
                     ImageOpacity1=1,
                     ImageOpacity2=0

                });
            }
            vm.WithdrawSavedBankList = ObjAllAllBanks;

            // The list view and BankListData both take what the view model's property returns, so
            // the tap handler's opacity changes reach the displayed items.
            BankListData = vm.WithdrawSavedBankList;
            BankListView.ItemsSource = vm.WithdrawSavedBankList;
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


                // Every item is first reset to the unselected look (ImageOpacity1 shown,
                // ImageOpacity2 hidden).
                foreach (var Data in BankListData)
                {
                    Data.ImageOpacity2 = 0;
                    Data.ImageOpacity1 = 1;
                }

                // ObjTemp must be an item from BankListData for the filter below to find it.
                // Otherwise ArrBank stays empty, ArrBank[0] throws, and the catch logs it.
                ObjTemp.ImageOpacity1 = 0;
                ObjTemp.ImageOpacity2 = 1;

                List<string> ArrBank = new List<string>();

                // The break keeps only the first selected bank, so ArrBank holds name then ID.
                foreach (var Data in BankListData.Where(x => x.ImageOpacity2 == 1))
                {
                    ArrBank.Add(Data.MyBankName);
                    ArrBank.Add(Data.BankID);
                    break;
                }


                // The service reply is JSON holding a single string, which is deserialized into a
                // plain string.
                var Result = JsonConvert.DeserializeObject<string>(await vm.GetPlayerWithdrawAccountDetials(ArrBank[0]).ConfigureAwait(true));
                
                if (!string.IsNullOrWhiteSpace(Result))
                {
                    string[] SplitData = Result.Split('|');

                    // For a reply "A|B", ArrBank becomes [name, id, A, B] and the account field is
                    // disabled. A reply with no '|' leaves two entries.
                    if (SplitData.Length>1)
                    {

                        ArrBank.Add(SplitData[0]);
                        ArrBank.Add(SplitData[1]);

                        DisableAcctNumFieldWithDraw?.Invoke();
                    }
                }


                if (ArrBank.Count > 0)
                {
                    WithdrawBankMenuCommand?.Invoke( ArrBank);

                    // Pops only when a popup is on the stack.
                    if (PopupNavigation.Instance.PopupStack.Count > 0)
                    { 
                        await PopupNavigation.Instance.PopAsync(true);
                    }
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-BankListItemTapped " + ex.Message);
            }
        }

        async void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {

                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await PopupNavigation.Instance.PopAsync(true);
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returning false reports the back press as unhandled, leaving it to default handling.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return false;
        }
    }
}
