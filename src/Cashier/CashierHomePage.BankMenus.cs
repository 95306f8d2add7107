/*
 * Cashier page handlers that hide its section views and copy bank data into the view model vm.
 * HideAllTabs clears every section container and menu box image. The Load…MenuSlide methods fill
 * vm properties from a dynamic object, from the saved bank list by index, or from a positional
 * string list. OnBankDetails opens the add-bank section only while fewer than three banks are
 * saved, and OnTapSelectBank sends refill and credit requests over the app's socket client. Each
 * method wraps its body in a try/catch that traces failures instead of propagating them.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelmeRa.ViewModels.Cashier;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels;
using Xamarin.Forms.Internals;
using Newtonsoft.Json;

namespace WelmeRa.Views.Cashier
{
    public partial class CashierHomePage : ContentPage
    {
        /// <summary>
        /// Marked async but contains no await, so it runs synchronously and returns an
        /// already-completed task. Each container is hidden through a 1 ms animation whose callback
        /// ignores the animated value v and just sets IsVisible to false.
        /// </summary>
        async Task HideAllTabs()
        {
            try
            {
                DepositListCollectionView.Animate("HIDETAB1", new Animation(v => DepositListCollectionView.IsVisible = false, 0, 1), 1, 1, Easing.Linear);
                WithdrawMoney.Animate("HIDETAB2", new Animation(v => WithdrawMoney.IsVisible = false, 0, 1), 1, 1, Easing.Linear);
                KYCDocument.Animate("HIDETAB3", new Animation(v => KYCDocument.IsVisible = false, 0, 1), 1, 1, Easing.Linear);
                UploadDocuments.Animate("HIDETAB4", new Animation(v => UploadDocuments.IsVisible = false, 0, 1), 1, 1, Easing.Linear);
                BankDetails.Animate("HIDETAB5", new Animation(v => BankDetails.IsVisible = false, 0, 1), 1, 1, Easing.Linear);
                UploadDocumentsOnBackDetails.Animate("HIDETAB6", new Animation(v => UploadDocumentsOnBackDetails.IsVisible = false, 0, 1), 1, 1, Easing.Linear);
                Profile.Animate("HIDETAB7", new Animation(v => Profile.IsVisible = false, 0, 1), 1, 1, Easing.Linear);
                AddBank.Animate("HIDETAB8", new Animation(v => AddBank.IsVisible = false, 0, 1), 1, 1, Easing.Linear);
                AddBankHideFrame.Animate("HIDETAB9", new Animation(v => AddBankHideFrame.IsVisible = false, 0, 1), 1, 1, Easing.Linear);
                // The six box images are hidden at once by zero opacity rather than IsVisible, so
                // they keep their layout space.
                DepositBox.Opacity = 0;
                WithdrawBox.Opacity = 0;
                KYCBox.Opacity = 0;
                AddBankBox.Opacity = 0;
                BankDetailsBox.Opacity = 0;
                DashboardBox.Opacity = 0;
            }
            catch (Exception ex)
            {               
                ModCommon.TraceLog("Error Cashier-HideAllTabs " + ex.Message);
            }
        }

        /// <summary>
        /// Assigning a dynamic value to SelectedBank is resolved at runtime; if the object cannot
        /// convert to the property's type, the binder throws and the catch only logs it.
        /// </summary>
        async void LoadBankMenuSlide(dynamic objAllBanks)
        {
            try
            {
                vm.SelectedBank = objAllBanks;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-LoadBankMenuSlide " + ex.Message);
            }
        }

        /// <summary>
        /// Only the first element of each list is used: Index [1] selects the second entry of
        /// _BankDetailList.objdetails and copies its fields into vm. An empty list or an
        /// out-of-range index throws and is logged, and fields assigned before the failure keep
        /// their new values.
        /// </summary>
        async void LoadSaveBankMenuSlide(List<string> objCommandParameter, List<int> Index)
        {
            try
            {
                vm.SelectedBankName = objCommandParameter.First();
                vm.BankIndex = Index.First();
                vm.BankName = _BankDetailList.objdetails[vm.BankIndex].BankName;
                vm.AccountName = _BankDetailList.objdetails[vm.BankIndex].AccountName;
                vm.AccountNumber = _BankDetailList.objdetails[vm.BankIndex].AccountNo;
                vm.IFSCCode = _BankDetailList.objdetails[vm.BankIndex].IFSC_Code;
                vm.BranchName = _BankDetailList.objdetails[vm.BankIndex].Branch;
                vm.UserCity = _BankDetailList.objdetails[vm.BankIndex].City;
                vm.AccountType = _BankDetailList.objdetails[vm.BankIndex].AccountType;
                vm.ShowBankAddress = _BankDetailList.objdetails[vm.BankIndex].Address;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-LoadSaveBankMenuSlide " + ex.Message);
            }
        }

        /// <summary>
        /// Reads the list by position: item 0 is the bank name and item 1 the IFSC code, so at
        /// least two items are required.
        /// </summary>
        async void LoadWithdrawBankMenuSlide(List<string> objBankDetails)
        {
            try
            {
                vm.SavedBankName = objBankDetails[0];
                vm.WithdrawIFSCCode = objBankDetails[1];
                // With more than two items, items 2 and 3 fill the account number and holder name.
                // A two-item list clears both fields so values from an earlier selection are not
                // kept.
                if (objBankDetails.Count > 2)
                {
                    vm.BankAccountNumber = objBankDetails[2];
                    vm.BankAccountName = objBankDetails[3];
                }
                else
                {
                    vm.BankAccountNumber = string.Empty;
                    vm.BankAccountName = string.Empty;               
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-LoadWithdrawBankMenuSlide " + ex.Message);
            }
        }

        /// <summary>
        /// The three add-bank controls are disabled during the check and re-enabled afterwards. A
        /// BankListCount of 0, 1 or 2 opens ADDBANK; at 3 or more only a toast is shown.
        /// </summary>
        async void OnBankDetails()
        {
            try
            {                               
                OnBankDetailsImg.IsEnabled = LblOnBankDetails.IsEnabled = AddBnkImage.IsEnabled = false;
                if (vm.BankListCount < 3)
                {
                    SetTabs("ADDBANK");
                }
                else
                    CustomToast.ShortMessage("You can add only maximum three banks..");
                OnBankDetailsImg.IsEnabled = LblOnBankDetails.IsEnabled = AddBnkImage.IsEnabled = true;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-OnBankDetails " + ex.Message);
            }
        }

        /// <summary>
        /// Posts work to the UI thread that sends two newline-terminated commands through the
        /// shared socket client: REFILLPLAYMONEY with the email and skin ID separated by tabs, then
        /// CREDITINFO. The toast follows once both Execute calls return. The try blocks cover only
        /// the BeginInvokeOnMainThread call, since the lambda runs later on the UI thread.
        /// </summary>
        async void OnTapSelectBank()
        {
            try
            {
                try
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("REFILLPLAYMONEY\t" + App.objMainUserViewModel.UserEmail + "\t" + App.objMainUserViewModel.SkinID.ToString() + "\n"));
                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute("CREDITINFO\n");
                        CustomToast.ShortMessage("Чипс амжилттай дахин ачааллаа");
                    });
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error IPhoneMenuOption OnDashboardClick" + ex.Message);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-OnTapSelectBank " + ex.Message);
            }
        }
    }
}
