/*
 * Popup showing the player's own profile on the table: on appearing it copies the caller-set name
 * and ID into the view model, fills the emoji grid from a shared sprite list and starts loading
 * profile data for the current user. Tapping an emoji sends an "EMOJI" command through
 * PopupCommand, then raises PopupClose and pops the top popup; the close button does the same
 * without a command. Tapping the profile opens an avatar popup that is created once in the
 * constructor and reused. Dispose releases the held handle at most once.
 */
using DLToolkit.Forms.Controls;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels;
using WelmeRa.ViewModels.GameTables;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShowOwnProfileData : Rg.Plugins.Popup.Pages.PopupPage, IDisposable
    {
        /// <summary>
        /// Set by the caller before the page is shown: PlayerName and PlayerID are copied into the
        /// view model on each appearance, and objEmoji is sent with every emoji command.
        /// </summary>
        public dynamic objEmoji, PlayerName, PlayerID, EmojiLeft, TimeBankLeft;

        GameTablePopupViewModel vm = new GameTablePopupViewModel();
        public bool IsPageOpen = false;
        private WelmeRa.Models.ProfileDataOnTable ObjProfileData;
        private SetPlayerAvatarPopup ObjSetPlayerAvatarPopup;

        public ShowOwnProfileData()
        {
            try
            {
                // Assigned before InitializeComponent, so the XAML bindings already see this view
                // model when the controls are built.
                BindingContext = vm;
                InitializeComponent();
                ObjSetPlayerAvatarPopup = new SetPlayerAvatarPopup();
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error  ShowOwnEmojiPopup ShowOwnEmojiPopup " + Ex.Message + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Async void, so callers cannot await it: ObjProfileData is filled only when the request
        /// completes, and any failure is swallowed, leaving the previous value.
        /// </summary>
        public async void GetProfileData()
        {
            try
            {
                ObjProfileData = await vm.GetProfileDataOnTable(App.objMainUserViewModel.UserId);
            }
            catch (Exception ex) { }
        }


        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {

                GetUserProfile();
                // ToList takes a new list from the shared sprite collection, so the grid gets the
                // emojis present at this moment.
                OwnEmojiItemList.FlowItemsSource = AnimationCLS.objOwnEmojiSpriteBtn.ToList();
                // Scrolls to the first item without animation, so every opening starts at the top
                // of the grid.
                OwnEmojiItemList.FlowScrollTo(0, ScrollToPosition.Start, false);

                GetProfileData();
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error  ShowOwnEmojiPopup OnAppearing " + Ex.Message + Ex.StackTrace);
            }
        }

        public async void GetUserProfile()
        {
           

            try
            {
                vm.lblUserName = PlayerName;
                vm.lblUserId = PlayerID;
              
                
            }
            catch (Exception Ex)
            {
            }
        }

        private void Handle_EmojiItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                dynamic emoji = e.Item;

                // Payload order is the command tag, then objEmoji as a string, then the Key of the
                // tapped item.
                PopupCommand?.Invoke(new string[] { "EMOJI", Convert.ToString(objEmoji), Convert.ToString(emoji.Key)});

                
                // PopupClose is raised before the pop, and the pop is skipped when the popup stack
                // is already empty.
                PopupClose?.Invoke();
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync(true);
                }
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error  ShowOwnEmojiPopup Handle_EmojiItemTapped " + Ex.Message + Ex.StackTrace);
            }
        }

        private void OnProfileClick(object sender, EventArgs args)
        {
            try
            {
                // Play-money users never get the avatar popup; the IsPageOpen flag, set just
                // below, stops repeated taps from pushing the same instance twice.
                if (!ModCommon.IsPlayMoneyUser && !ObjSetPlayerAvatarPopup.IsPageOpen)
                {
                    ObjSetPlayerAvatarPopup.IsPageOpen = true;
                    PopupNavigation.Instance.PushAsync(ObjSetPlayerAvatarPopup, true);
                }
            }
            catch (Exception ex) { }
        }

        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                PopupClose?.Invoke();
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync(true);
                }
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error  ShowOwnEmojiPopup OnBtnClosePopup " + Ex.Message + Ex.StackTrace);
            }
        }

        public event PopupCloseDelegate PopupClose;
        public event PopupCommandDelegate PopupCommand;

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Cleared here so the caller can tell the page is no longer shown and may show it
            // again.
            IsPageOpen = false;
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning false leaves the back press unhandled by the page, so the popup library's
            // default back behaviour applies.
            return false;
        }
        private bool disposed = false;
        private System.Runtime.InteropServices.SafeHandle handle = new Microsoft.Win32.SafeHandles.SafeFileHandle(IntPtr.Zero, false);

        /// <summary>
        /// The finalizer goes through the public Dispose, so it also takes the Dispose(true) path.
        /// </summary>
        ~ShowOwnProfileData() => Dispose();

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes every call after the first do nothing.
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
