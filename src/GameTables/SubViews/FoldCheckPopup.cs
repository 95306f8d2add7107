/*
 * Shows a popup asking the user to confirm a fold. Confirming raises PopupCommand with the single
 * string "FOLD" and then closes the popup, while the cancel and close handlers only close it.
 * Closing pops the top page of the shared popup navigation stack, but only when that stack holds
 * at least one page. Every handler and lifecycle override catches exceptions and writes them to
 * the trace log instead of letting them propagate. Disposal releases the held SafeHandle once,
 * guarded by a flag.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.CocossharpGameTable.POPUPPAGES;

namespace WelmeRa.Views.GameTables.SubViews
{
    public partial class FoldCheckPopup : PopupPage
    {
        public object ObjFormdata;
        /// <summary>
        /// Set at the end of Dispose(bool), so every later call returns early and the handle is
        /// disposed only once.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Receives a string array naming the chosen command; the confirm handler sends { "FOLD" }.
        /// </summary>
        public event PopupCommandDelegate PopupCommand;
        private SafeHandle handle = new SafeFileHandle(IntPtr.Zero, false);
        public FoldCheckPopup()
        {
            try
            {
                // A failure here is logged and swallowed, so the constructor still returns a page
                // object.
                InitializeComponent();
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error FoldCheckPopup InitializeComponent" + Ex.Message);
            }
        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error FoldCheckPopup OnAppearing" + Ex.Message);
            }
        }

        protected override void OnDisappearing()
        {
            try
            {
                base.OnDisappearing();
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error FoldCheckPopup OnDisappearing " + Ex.Message);
            }
        }

        void OnBtnConfirmPopup(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // The command is raised before closing, so subscribers run while this popup is
                // still on the stack.
                PopupCommand?.Invoke(new string[] { "FOLD" });
                ClosePopup();
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error FoldCheckPopup OnBtnFoldPopup" + Ex.Message);
            }
        }

        void OnBtnCancelPopup(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                ClosePopup();
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error FoldCheckPopup OnBtnCheckPopup" + Ex.Message);
            }
        }

        void OnBtnClosePopup(object sender, System.EventArgs args)
        {
            try
            {
                ClosePopup();
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error FoldCheckPopup-OnBtnClosePopup " + Ex.Message);
            }
        }

        void ClosePopup()
        {
            // default(int) is 0, so a pop is attempted only when the stack holds one or more
            // popups.
            if (PopupNavigation.Instance.PopupStack.Count > default(int))
            {
                PopupNavigation.Instance.PopAsync();
            }
        }

        ~FoldCheckPopup()
        {
            // The finalizer goes through the public Dispose, which calls Dispose(true) and so also
            // disposes the handle.
            Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose, this stops the finalizer from running for this object.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            if (disposing)
            {
                handle.Dispose();
            }
            disposed = true;
        }
    }
}
