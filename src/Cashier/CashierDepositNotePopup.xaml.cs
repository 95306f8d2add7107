/*
 * Shows one of two note grids chosen by a caller string, and closes the popup when its close
 * button is pressed.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelmeRa.Views.Cashier
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CashierDepositNotePopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        public CashierDepositNotePopup(string CallFrom)
        {
            InitializeComponent();

            // Any other caller string leaves both grids at whatever visibility the XAML gives
            // them.
            if (CallFrom == "CallFromDepositeNote")
            {                
                NoteGrid.IsVisible = true;
                WithdrawNoteGrid.IsVisible = false;
            }
            else if (CallFrom == "CallFromWithdrawNote")
            {                
                WithdrawNoteGrid.IsVisible = true;
                NoteGrid.IsVisible = false;
            }
        }

        void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                // Popping only when the stack has a page avoids popping an empty stack.
                if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
                }
            }
            catch (Exception)
            {
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning false marks the back press as unhandled, so the default back handling
            // runs.
            return false;
        }
    }
}
