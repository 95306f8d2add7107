/*
 * Confirmation popup shown before the player leaves a game table. When it appears, it picks one of
 * two messages based on IsInGame. Its three touch handlers notify subscribers through PopupCommand
 * and PopupClose, then pop the top entry of the shared Rg.Plugins popup stack. Exit sends a
 * one-element array holding "EXITTABLE" and then PopupClose, while cancel and close send only
 * PopupClose.
 */
using Rg.Plugins.Popup.Pages;
using System;
using Rg.Plugins.Popup.Services;
using TouchEffect.EventArgs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.UtilityClasses;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TableExitPopup : PopupPage, IDisposable
    {

        #region Declaration
        //Variable to chck the page is open or not
        public bool IsPageOpen = false;
        //Variable to chck the page is in game then showntext
        public bool IsInGame = false;

        #endregion

        #region Events

        public event PopupCloseDelegate PopupClose;
        public event PopupCommandDelegate PopupCommand;

        #endregion

        #region Constructor

        public TableExitPopup()
        {
            InitializeComponent();
        }

        #endregion

        #region Overrideemthods

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The message is chosen only here, so IsInGame must be set before the popup is pushed.
            // Changing it while the popup is showing has no visible effect.
            if (!IsInGame)
            {
                TableExitMessage.Text = "Are you sure want to leave the table.";
            }
            else
            {
                TableExitMessage.Text = "You are in the middle of a hand.\n Are you sure want to leave the table.";
            }

        }
        #endregion

        #region Private Methods

        /// <summary>
        /// For handle the touch on Ok button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnBtnExit(VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {
                // The command is raised before PopupClose, so subscribers receive the exit request
                // first. With no subscribers, both null-conditional calls do nothing.
                PopupCommand?.Invoke(new string[] { "EXITTABLE" });
                PopupClose?.Invoke();

                // The count check keeps PopAsync from running on an empty stack. PopAsync removes
                // whichever popup is on top, not specifically this one.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync(true);
                }

            }
            catch (Exception ex)
            {
                // Failures are only logged with message and stack trace and never rethrown, so the
                // touch handler always returns normally.
                ModCommon.TraceLog("Error TableExitPopup OnBtnExit " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// For handle the touch on Cancel button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnBtnCancel(VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {
                PopupClose?.Invoke();

                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync(true);
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TableExitPopup OnBtnCancel " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// For handle the touch on Close popup button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnBtnClosePopup(System.Object sender, System.EventArgs args)
        {
            try
            {
                PopupClose?.Invoke();
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync(true);
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TableExitPopup OnBtnClosePopup " + ex.Message + ex.StackTrace);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // IsPageOpen is only ever cleared in this class, never set to true.
            IsPageOpen = false;
        }

        #endregion

        #region Popup Settings



        /// <summary>
        /// Method for disactivating the hardware back button for popup page.
        /// </summary>
        /// <returns></returns>
        protected override bool OnBackButtonPressed()
        {
            return false;
        }

        #endregion

        #region Dispose
        ~TableExitPopup()
        {
            Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag turns every call after the first into a no-op.
            if (disposed)
                return;

            if (disposing)
            {
                handle.Dispose();
            }

            disposed = true;
        }

        bool disposed = false;
        /// <summary>
        /// The handle wraps IntPtr.Zero with ownsHandle set to false, so disposing it releases no
        /// operating-system handle.
        /// </summary>
        System.Runtime.InteropServices.SafeHandle handle = new Microsoft.Win32.SafeHandles.SafeFileHandle(IntPtr.Zero, false); 
        #endregion


    }
}
