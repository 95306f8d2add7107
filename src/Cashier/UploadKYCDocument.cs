/*
 * A KYC popup that shows the player's document status in its note and holds the two card pictures
 * as bytes. Each picture is chosen through an image cropper, which shows the preview and keeps the
 * file's bytes; deleting one restores the placeholder and drops its bytes. Submit requires both
 * pictures, shows the loader while the view model uploads them, and toasts the server's status.
 * Only on the status "Successfull" does the popup remove itself and then raise PopupClose for its
 * opener.
 */
using System;
using System.IO;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using WelmeRa.Models;
using WelmeRa.NativeControls;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Cashier;
using WelmeRa.Views.CocossharpGameTable.POPUPPAGES;

namespace WelmeRa.Views.Cashier
{
    /// <summary>The KYC popup: the player picks the PAN and Aadhaar card pictures, types their numbers and name, and sends them.</summary>
    public partial class UploadKYCDocument
    {
        private Grid MainGrid;
        private Label lblKycPopup, LblSubmitButton, KycNote1;
        private Image ImgClosePopup, KYCDocument1, KYCDocument2, SubmitButton;
        private NativeEntry lblPanNo, lblAdharNo, txt_FirstName, txt_LastName;
        private ActivityIndicator LoginPageLoder;
        private readonly CashierViewModel vm = new CashierViewModel();
        /// <summary>
        /// Null means that card is not chosen; submission refuses until both are set.
        /// </summary>
        private byte[] Document1, Document2;

        public event PopupCloseDelegate PopupClose;

        public UploadKYCDocument(string KYCStatus)
        {
            // The note is set before BindingContext and InitializeComponent, so the popup shows it
            // from the first layout.
            vm.KYCNote = "Your documents: " + KYCStatus + ". Send clear pictures of both cards; the names must match your bank account.";
            BindingContext = vm;
            InitializeComponent();
        }

        private void OnBtnClosePopup(object sender, EventArgs args) => PopupNavigation.Instance.RemovePageAsync(this);

        private void Pick(Image Document, Action<byte[]> Keep)
        {
            new ImageCropper
            {
                // Both the preview and the bytes are set inside BeginInvokeOnMainThread, because
                // changing the Image's Source must happen on the UI thread.
                Success = (imageFile) => Device.BeginInvokeOnMainThread(() =>
                {
                    Document.Source = ImageSource.FromFile(imageFile);
                    // The whole file is read into memory and replaces any earlier pick for that
                    // card.
                    Keep(File.ReadAllBytes(imageFile));
                })
            }.Show(this, null);
        }

        private void OnImageClick(object sender, EventArgs args) => Pick(KYCDocument1, bytes => Document1 = bytes);

        private void OnKYCDocument2(object sender, EventArgs args) => Pick(KYCDocument2, bytes => Document2 = bytes);

        private void OnDelete1Click(object sender, EventArgs args)
        {
            // The image name "AddFiles" puts the add-picture placeholder back.
            KYCDocument1.Source = "AddFiles";
            Document1 = null;
        }

        private void OnDelete2Click(object sender, EventArgs args)
        {
            KYCDocument2.Source = "AddFiles";
            Document2 = null;
        }

        private async void OnSubmitButton(object sender, EventArgs args)
        {
            try
            {
                // The check comes before the loader, so a missing picture only shows a toast.
                if (Document1 == null || Document2 == null)
                {
                    CustomToast.ShortMessage("Please add the pictures of both cards.");
                    return;
                }
                vm.IsShowLoadrPage = true;
                BankTransaction result = await vm.UploadKYCDocument(Document1, Document2);
                // The loader is hidden before the toast. On an exception, the catch hides it
                // instead.
                vm.IsShowLoadrPage = false;
                CustomToast.ShortMessage(result.STATUS);
                // This is an exact string match: any other status leaves the popup open, so the
                // player can correct and resend.
                if (result.STATUS == "Successfull")
                {
                    // The popup is removed first, so the opener's handler runs with it gone. The
                    // Task that handler returns is not awaited here.
                    await PopupNavigation.Instance.RemovePageAsync(this);
                    PopupClose?.Invoke();
                }
            }
            catch (Exception ex)
            {
                vm.IsShowLoadrPage = false;
                ModCommon.TraceLog("Error UploadKYCDocument-OnSubmitButton " + ex.Message);
            }
        }
    }
}
