/*
 * Code-behind for a cashier screen. It switches between deposit, withdraw, KYC, bank and dashboard
 * panels, opens popups for bank lists, withdraw confirmation and pending withdraw requests, and
 * handles bank-document image selection. All state goes through the view-model field vm: the
 * handlers set its flags and form fields and await its server calls. SetTabs is the hub. Popup
 * callbacks and refresh handlers call it again to rebuild a panel, so most flows end by re-showing
 * a tab. Popups are pushed through PopupNavigation, and handlers subscribe to their events to
 * learn of closes and confirms.
 */
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using TouchEffect;
using TouchEffect.EventArgs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.Models;
using WelmeRa.NativeControls;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels;
using WelmeRa.ViewModels.Cashier;
using WelmeRa.Views.CocossharpGameTable.POPUPPAGES;
using WelmeRa.Views.PopUp;

namespace WelmeRa.Views.Cashier
{
    public partial class CashierHomePage : ContentPage
    {
        /// <summary>
        /// Shows one panel for a header key, with the same steps in each branch: disable the page,
        /// await HideAllTabs, make the panel visible, set the tab box opacity to 1, set
        /// vm.TabTitle, load the panel's data, then re-enable the page. The title text is set per
        /// branch and need not match the key. A key that matches no branch changes nothing. Because
        /// the method is async void, callers cannot await it and its work may still be running when
        /// they continue.
        /// </summary>
        public async void SetTabs(string Header)
        {
            try
            {
                if (Header == "DEPOSIT")
                {

                    vm.IsEnablePage = false;
                    // HideAllTabs has to finish before the new panel is shown, or the new panel
                    // could end up hidden.
                    await HideAllTabs();
                    // The animation runs from 0 to 1 over 1 ms, and its callback only sets
                    // IsVisible to true. It works as a scheduled show rather than a visible fade.
                    DepositListCollectionView.Animate("SHOWTAB1", new Animation(v => DepositListCollectionView.IsVisible = true, 0, 1), 1, 1, Easing.Linear);
                    DepositBox.Opacity = 1;
                    vm.TabTitle = "DEPOSIT";
                    // The deposit history is fetched on every visit to the tab and becomes the
                    // ItemsSource, so the list shows fresh server data each time.
                    _TransHistoryListForDeposit = await vm.ShowTransactionHistory();
                    DepositListCollectionView.ItemsSource = _TransHistoryListForDeposit;
                    vm.IsEnablePage = true;
                }
                else if (Header == "WITHDRAW")
                {

                    vm.IsEnablePage = false;
                    await HideAllTabs();
                    WithdrawBox.Opacity = 1;
                    // The withdraw message is cleared on each visit so that text from an earlier
                    // attempt is not shown again.
                    vm.IsShowWithdrawMsg = false;
                    vm.WithdrawMsg = "";
                    vm.TabTitle = "WITHDRAW";
                    WithdrawMoney.Animate("SHOWTAB2", new Animation(v => WithdrawMoney.IsVisible = true, 0, 1), 1, 1, Easing.Linear);
                    // Awaited before re-enabling the page, so the withdraw button layout is set
                    // according to pending requests before the user can tap.
                    await CheckPendingWithdrawRequests();
                    vm.IsEnablePage = true;
                }
                else if (Header == "KYCDocument")
                {

                    vm.IsEnablePage = false;
                    await HideAllTabs();
                    KYCBox.Opacity = 1;
                    vm.TabTitle = "REDEEEM";
                    KYCDocument.Animate("SHOWTAB3", new Animation(v => KYCDocument.IsVisible = true, 0, 1), 1, 1, Easing.Linear);
                    UploadDocuments.Animate("SHOWTAB4", new Animation(v => UploadDocuments.IsVisible = true, 0, 1), 1, 1, Easing.Linear);
                    vm.IsEnablePage = true;
                }
                else if (Header == "ADDBANK")
                {

                    vm.IsEnablePage = false;
                    await HideAllTabs();
                    AddBankBox.Opacity = 1;
                    vm.TabTitle = "PLAYER TO PLAYER TRANSFER";
                    AddBank.Animate("SHOWTAB8", new Animation(v => AddBank.IsVisible = true, 0, 1), 1, 1, Easing.Linear);
                    vm.IsEnablePage = true;
                }
                else if (Header == "BANKDETAILS")
                {

                    vm.IsEnablePage = false;
                    await HideAllTabs();
                    BankDetailsBox.Opacity = 1;
                    vm.TabTitle = "REFILL PLAY MONEY";
                    BankDetails.Animate("SHOWTAB5", new Animation(v => BankDetails.IsVisible = true, 0, 1), 1, 1, Easing.Linear);
                    vm.IsEnablePage = true;
                }
                else if (Header == "DASHBOARD")
                {

                    vm.IsEnablePage = false;
                    await HideAllTabs();
                    DashboardBox.Opacity = 1;
                    vm.TabTitle = "DASHBOARD";
                    Profile.Animate("SHOWTAB7", new Animation(v => Profile.IsVisible = true, 0, 1), 1, 1, Easing.Linear);
                    // Neither dashboard loader is awaited here, so the page is re-enabled while
                    // they may still be running.
                    BindDashBoardData();
                    GetHistory();
                    vm.IsEnablePage = true;
                }

            }
            catch (Exception ex)
            {
                // Re-enables the page if any branch throws, so the screen is not left locked after
                // a failed load.
                vm.IsEnablePage = true;
                ModCommon.TraceLog("Error Cashier-SetTabs " + ex.Message);
            }
        }

        /// <summary>
        /// Handler for the KYC popup's PopupClose event. It rebuilds the KYC panel so that status
        /// changes made in the popup show up.
        /// </summary>
        async Task OnCloseKYCPopup()
        {
           
            SetTabs("KYCDocument");
        }
        /// <summary>
        /// SetTabs is not awaited, so GetRefrenceId starts while the dashboard is still loading.
        /// </summary>
        async Task OnPaymentSucccessfull()
        {
            
            SetTabs("DASHBOARD");
            vm.GetRefrenceId();
        }
        public void OnPaymentGatewayTap1(object sender, EventArgs args)
        {
            SetPaymentTab("PayUMoney");
        }
        public void OnPaymentGatewayTap2(object sender, EventArgs args)
        {
            SetPaymentTab("PayTM");
        }
        /// <summary>
        /// Only the exact strings "PayTM" and "PayUMoney" change vm.PaymentGatewayType. Any other
        /// value leaves it as it was.
        /// </summary>
        private void SetPaymentTab(string StrBtnName)
        {
            try
            {
              
                if (StrBtnName == "PayTM")
                {
                    vm.PaymentGatewayType = "PayTM";
                }
                else if (StrBtnName == "PayUMoney")
                {
                    vm.PaymentGatewayType = "PayUMoney";
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-SetPaymentTab " + ex.Message);
            }
        }

        /// <summary>
        /// Path.GetRandomFileName returns an 8.3-style name such as "abcdefgh.ijk". Removing the
        /// period leaves 11 random characters.
        /// </summary>
        public static string GetRandomString()
        {
            string path = Path.GetRandomFileName();
            path = path.Replace(".", ""); // Remove period.
            return path;
        }
        public async void OnButtonSaveBank(object sender, EventArgs args)
        {
            try
            {

                BankTransaction ObjBankTrans = await vm.SubmitPlayerToPlayerTransfer();
                // Success is only the exact status "Succesfull". In that case the transfer form
                // fields are reset for the next transfer. Any other status is shown together with
                // the reference.
                if (ObjBankTrans.STATUS == "Succesfull")
                {
                    CustomToast.ShortMessage("Transaction done successfully with ReferenceId " + ObjBankTrans.REFERENCE);
                    vm.OpponentPlayerName = string.Empty;
                    vm.OpponentPlayerChips = 0;
                    vm.TransferComments = string.Empty;
                }
                else
                {
                    CustomToast.ShortMessage(ObjBankTrans.STATUS + ObjBankTrans.REFERENCE);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-OnButtonSaveBank " + ex.Message);
            }
        }
        public async void OnKYCButton(object sender, EventArgs args)
        {
            try
            {
                kycButton.IsEnabled = false;
                KYCButtonLbl.IsEnabled = false;
                AddKycImage.IsEnabled = false;
                // Worked cases: BankStatus "Y" with 2 banks opens the KYC upload popup. Status "N"
                // goes to the add-bank tab. "Y" with 4 banks fails both tests and shows the toast.
                // A status other than "Y" or "N" with fewer than 3 banks goes to the add-bank tab.
                if (vm.BankStatus == "Y" && vm.BankListCount <= 3)
                {
                    UploadKYCDocument ObjUploadKYCDocument = new UploadKYCDocument(vm.KYCStatus);
                    // Subscribing before the push means the KYC panel is rebuilt whenever the
                    // popup raises PopupClose.
                    ObjUploadKYCDocument.PopupClose += OnCloseKYCPopup;
                    await PopupNavigation.Instance.PushAsync(ObjUploadKYCDocument);
                    
                }
                else if (vm.BankStatus == "N" || vm.BankListCount < 3)
                {
                    SetTabs("ADDBANK");
                }
                else
                {
                    CustomToast.ShortMessage("You add bank details first.");
                   
                }
                // The controls are re-enabled once the push completes, not when the popup closes.
                // Disabling them until then stops double taps from pushing two popups.
                kycButton.IsEnabled = true;
                KYCButtonLbl.IsEnabled = true;
                AddKycImage.IsEnabled = true;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-Oncontrol3Popup " + ex.Message);
            }
        }
     
        /// <summary>
        /// GetBankDetails is called without awaiting, so this handler returns at once.
        /// </summary>
        public async void OnBankDetails(object sender, EventArgs args)
        {
            GetBankDetails();
          
        }
       
       
        public async void OnInfoImage(object sender, EventArgs args)
        {
            await PopupNavigation.Instance.PushAsync(new CashierDepositNotePopup("CallFromDepositeNote"));
        }
        public async void OnWithdawInfoImage(object sender, EventArgs args)
        {
            await PopupNavigation.Instance.PushAsync(new CashierDepositNotePopup("CallFromWithdrawNote"));
        }
        /// <summary>
        /// Sends a withdraw through vm.CheckWithdrawCriteria while the loader is shown. Success is
        /// only the exact status "Successfull".
        /// </summary>
        private async void OnWithdrawMoney(VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {
                vm.IsShowLoadrPage = true;
                BankTransaction ObjBankTrans = await vm.CheckWithdrawCriteria();
                if (ObjBankTrans.STATUS == "Successfull")
                {
                    CustomToast.ShortMessage("Withdraw done successfully with ReferenceId " + ObjBankTrans.REFERENCE);
                    vm.WithdrawAmount = string.Empty;
                    BtnWithdrawMoney.IsEnabled = false;
                    vm.IsShowLoadrPage = false;
                    // After a successful withdraw the button stays disabled for 60 seconds and is
                    // then enabled again. The loader has already been hidden before the wait.
                    await Task.Delay(TimeSpan.FromSeconds(60));
                    BtnWithdrawMoney.IsEnabled = true;
                }
                else
                {
                    // A failed withdraw shows the returned status on a new line below the failure
                    // text.
                    CustomToast.ShortMessage("Withdraw failed " + Environment.NewLine + ObjBankTrans.STATUS);
                }
                vm.IsShowLoadrPage = false;
            }
            catch (Exception ex)
            {
                vm.IsShowLoadrPage = false;
                ModCommon.TraceLog("Error Cashier-OnWithdrawMoney " + ex.Message);
            }
        }

        /// <summary>
        /// Only acts when vm reports a pending withdraw. The stored popup reference blocks a second
        /// push while that popup still reports IsPageOpen.
        /// </summary>
        private async void OnBtnPendingRequest(VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {
                if (vm.IsPendingReqTransExists)
                {
                    if (ObjCancelWithdrawRequest!=null&& ObjCancelWithdrawRequest.IsPageOpen)
                    {
                        return;
                    }                    
                    ObjCancelWithdrawRequest = new CancelWithdrawRequest(vm.ObjPendingWithdrawTrans);
                    ObjCancelWithdrawRequest.IsPageOpen = true;
                    ObjCancelWithdrawRequest.RefreshWithdrawTab += OnRefreshWithdrawTab;
                    await PopupNavigation.Instance.PushAsync(ObjCancelWithdrawRequest);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CashierHomePage OnBtnPendingRequest " + ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Raised by the cancel-withdraw popup. It rebuilds the withdraw tab, which rechecks
        /// pending requests, and reloads the gateway notes.
        /// </summary>
        public void OnRefreshWithdrawTab()
        {
            SetTabs("WITHDRAW");
            GetPaymentgatewayNotes();
        }
        private async void OnShowWithdrawConfirmPopup(WithdrawConditionsData ConfirmData)
        {
            try
            {
                // Same single-instance guard as the pending-request popup. A confirm request that
                // arrives while the popup is open is dropped.
                if (ObjWithdrawConfirmPopup != null && ObjWithdrawConfirmPopup.IsPageOpen)
                {
                    return;
                }
                ObjWithdrawConfirmPopup = new WithdrawConfirmPopup(ConfirmData);
                ObjWithdrawConfirmPopup.IsPageOpen = true;
                ObjWithdrawConfirmPopup.PopupConfirm += WithdrawConfirmation_PopupConfirm;
                ObjWithdrawConfirmPopup.PopupClose += WithdrawConfirmation_PopupClose;
                await PopupNavigation.Instance.PushAsync(ObjWithdrawConfirmPopup);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-OnShowWithdrawConfirmPopup " + ex.Message);
            }
        }

        private async Task WithdrawConfirmation_PopupConfirm()
        {
            try
            {
                vm.IsShowLoadrPage = true;
                // The loader stays visible for the whole withdraw initialisation. An exception
                // also hides it.
                await vm.InitializeWithdrawProcess();
                vm.IsShowLoadrPage = false;
            }
            catch (Exception ex)
            {
                vm.IsShowLoadrPage = false;
                ModCommon.TraceLog("Error Cashier-WithdrawConfirmation_PopupConfirm " + ex.Message);
            }
        }

        public async void OnSelectBankImg(object sender, EventArgs args)
        {
            try
            {
                // The bank list is awaited first, so vm.AllBankList is filled before the popup is
                // built from it.
                await vm.ShowBankList();
                BankListPopup ObjBankListPopup = new BankListPopup(vm.AllBankList, "CallFromSelectDepositBank");
                ObjBankListPopup.SelectDepositBankMenuCommand += LoadBankMenuSlide;
                await PopupNavigation.Instance.PushAsync(ObjBankListPopup);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-OnSelectBankImg " + ex.Message);
            }
        }
        public async void ForWithdrawBank(object sender, EventArgs args)
        {
            try
            {
                BtnWithdraw.IsEnabled = false;
                LblWBank.IsEnabled = false;
                LblAccountNumber.IsEnabled = false;
                LblIconWithdraw.IsEnabled = false;

                // The fetched list is stored in _BankDetailList, but the popup is built from
                // vm.SavedBankList.
                _BankDetailList = await vm.GetBankDetails();
                BankListForWithdrawPopup ObjBankListForWithdrawPopup = new BankListForWithdrawPopup(vm.SavedBankList);
                    ObjBankListForWithdrawPopup.WithdrawBankMenuCommand += LoadWithdrawBankMenuSlide;
                    ObjBankListForWithdrawPopup.DisableAcctNumFieldWithDraw += DisableAcctNumFieldWithDraw;
                    // The four withdraw-bank controls stay disabled until this push completes,
                    // which blocks repeated taps.
                    await PopupNavigation.Instance.PushAsync(ObjBankListForWithdrawPopup);

                BtnWithdraw.IsEnabled = true;
                LblWBank.IsEnabled = true;
                LblAccountNumber.IsEnabled = true;
                LblIconWithdraw.IsEnabled = true;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-ForWithdrawBank " + ex.Message);
            }
        }

       
        /// <summary>
        /// Builds the list from the static BankListGeneral.myBankDetails, not from vm, so no server
        /// call is made here.
        /// </summary>
        public async void OnTapSelectBank(object sender, EventArgs args)
        {
            BankListPopup ObjBankListPop = new BankListPopup(BankListGeneral.myBankDetails, ModelStaticString.CallFromBankDetail);
            ObjBankListPop.SaveBankMenuCommand += LoadSaveBankMenuSlide;
            await PopupNavigation.Instance.PushAsync(ObjBankListPop);
        }
        public void OnUploadBankDocImageClick(object sender, EventArgs args)
        {
            try
            {
                        // Aspect ratios of 0 are passed for both axes. The Success callback gets
                        // the path of the chosen file.
                        ImageCropper imageCropper = new ImageCropper
                        {
                            AspectRatioX = 0,
                            AspectRatioY = 0,
                            Success = (imageFile) =>
                            {
                                // The callback is moved to the main thread because it sets vm
                                // properties that drive bound UI.
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    try
                                    {
                                        // Only Android checks the size and takes the file name
                                        // from the path. For example, "/storage/pics/IMG_1.jpg"
                                        // becomes "IMG_1.jpg". iOS uses the fixed name "BankDoc1"
                                        // with no size check, and other platforms ignore the file.
                                        if (Device.RuntimePlatform == "Android")
                                        {
                                            double Length = File.ReadAllBytes(imageFile).Length;
                                            if (GetFileSize(Length))
                                            {
                                                vm.BankDocImg = ImageSource.FromFile(imageFile);
                                                string[] arrImagePath = imageFile.Split('/');
                                                vm.BankDocPathName = arrImagePath[arrImagePath.Length - 1];
                                                vm.BankDocImageArray = File.ReadAllBytes(imageFile);

                                            }
                                        }
                                        else if (Device.RuntimePlatform == "iOS")
                                        {

                                            vm.BankDocImg = ImageSource.FromFile(imageFile);
                                            vm.BankDocPathName = "BankDoc1";
                                            vm.BankDocImageArray = File.ReadAllBytes(imageFile);

                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        ModCommon.TraceLog("Error Cashier - OnUploadBankDocImageClick[INNER] " + ex.Message);
                                    }
                                });
                            }
                        };
                        imageCropper.Show(this, null);
                   
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier - OnUploadBankDocImageClick " + ex.Message);
            }
        }

        /// <summary>
        /// Resets the document to the "AddFiles.png" placeholder, which converts implicitly to an
        /// ImageSource.
        /// </summary>
        public void OnDeleteBankDocImageClick(object sender, EventArgs args)
        {
            try
            {
                vm.BankDocImg = "AddFiles.png";
                if (vm.BankDocImageArray != null)
                {
                    // Array.Clear zeroes the bytes in place. The array keeps its length and is not
                    // set to null, so later checks see a non-null, all-zero buffer.
                    Array.Clear(vm.BankDocImageArray, 0, vm.BankDocImageArray.Length);
                }
                vm.BankDocPathName = "";
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier - OnDeleteBankDocImageClick " + ex.Message);
            }
        }

        private async void OnActionPendingReq()
        {
            await CheckPendingWithdrawRequests();
        }

        /// <summary>
        /// Asks vm whether a withdraw is pending and lays out the withdraw button to match.
        /// </summary>
        public async Task CheckPendingWithdrawRequests()
        {
            try
            {
                // The flag is reset before the call, so if the request throws the page falls back
                // to the no-pending layout.
                vm.IsPendingReqTransExists = false;

                await vm.GetPendingWithdrawRequest();

                if (vm.IsPendingReqTransExists)
                {
                    vm.IsShowPendingWithdrawReqBtn = true;

                    // With a pending request, the withdraw button moves to column 2 and spans one
                    // column, which makes room for the pending-request button.
                    Grid.SetColumn(BtnWithdrawMoney, 2);
                    Grid.SetColumnSpan(BtnWithdrawMoney, 1);
                }
                else
                {
                    vm.IsShowPendingWithdrawReqBtn = false;

                    // With no pending request, the withdraw button spans all three columns from
                    // column 0.
                    Grid.SetColumn(BtnWithdrawMoney, 0);
                    Grid.SetColumnSpan(BtnWithdrawMoney, 3);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier - CheckPendingWithdrawRequests " + ex.Message);
            }
        }

        /// <summary>
        /// Returns true unless the file is too large, and shows a toast when it rejects one. A
        /// formatting or parsing error is logged and still returns true.
        /// </summary>
        public bool GetFileSize(double legnth)
        {
            bool sizeAccepted = true;
            try
            {
                // The ratio of length to MaxLength is formatted to two decimals and parsed back
                // before comparing with 3. With MaxLength M, a file of 3.5·M gives 3.5 and is
                // rejected, while 2.5·M gives 2.5 and is accepted. Files smaller than M never
                // reach the ratio.
                if (legnth >= MaxLength && Convert.ToDouble(string.Format("{0:##.##}", legnth / MaxLength)) > 3)
                {
                    sizeAccepted = false;
                    CustomToast.ShortMessage("Please Select Document less than 2 MB");
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-GetFileSize " + ex.Message);
            }
            return sizeAccepted;
        }


        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Unsubscribes from both App messages when the page leaves the screen, so their
            // handlers stop running for this page.
            MessagingCenter.Unsubscribe<App>(Application.Current, "GetDocumentsStatus");
            MessagingCenter.Unsubscribe<App>(Application.Current, "GetBankDetails");
        }
    }
}
