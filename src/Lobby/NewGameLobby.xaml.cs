/*
 * Lists the game lobby and opens a tapped table. The constructor sets the first tab states on the
 * view model, which is the page's binding context, and subscribes to App messages that toggle the
 * menu or open a table from the active list. A tap stores the row in ObjLobbyData and runs this
 * sequence: check the open-table limit, then ask for a password if the table has one, then hand
 * the row to the multi-table control on the main thread. IsTapped makes sure only one open
 * sequence runs at a time, and every exit path clears it.
 */
#region

using DLToolkit.Forms.Controls;
using Microsoft.Win32.SafeHandles;
using Rg.Plugins.Popup.Services;
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.IPhone;
using WelmeRa.Views.Menu;
using WelmeRa.ViewModels.Lobby;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#endregion

namespace WelmeRa.Views.Lobby
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewGameLobby : ContentPage, IDisposable
    {
        #region Private Variables

        private RingTables ObjLobbyTables; // Added for filters and Tabs

        /// <summary>
        /// All visibility, image and selection state for the page is read and written through this
        /// view model.
        /// </summary>
        private GameLobbyViewModel vm; //Adding MVVM For live Data binding

        /// <summary>
        /// Holds the tapped row between steps, because the password callback receives only a bool.
        /// Later steps read its tableid, IsPassword and Password.
        /// </summary>
        private dynamic ObjLobbyData;

        /// <summary>
        /// Set when a tap starts an open sequence, and cleared on each success, refusal or failure
        /// path, and again in OnAppearing.
        /// </summary>
        private bool IsTapped = false;

        private bool disposed = false;

        private SafeHandle handle = new SafeFileHandle(IntPtr.Zero, false);
        #endregion

        #region Public Methods

        /// <summary>
        /// Starts with the All tab selected and every other tab and the filter off. BindingContext
        /// is assigned before InitializeComponent, so the XAML bindings resolve against these
        /// values.
        /// </summary>
        public NewGameLobby()
        {
            vm = new GameLobbyViewModel();
            vm.ImageAllSource = "btnAll_2";
            vm.ImageTexasSource = "btnTexas1";
            vm.ImagePLOSource = "btnOmaha_1";
            vm.ImageHILOSource = "GameLobbyBtnHILOOff";
            vm.Image5CardsSource = "GameLobbyBtn5CardsOff";
            vm.ImageFilterSource = "GameLobbyBtnFilterOff";
            vm.BtnAllSelected = true;
            vm.BtnTexasSelected = false;
            vm.BtnPLOSelected = false;
            vm.BtnHiLoSelected = false;
            vm.Btn5CardsSelected = false;
            vm.BtnFilterSelected = false;
            BindingContext = vm;
            InitializeComponent();

            // The view model raises UpdateGameLobby when it wants the list reloaded.
            vm.UpdateGameLobby += () => { LoadLobbydata(); };
            // Only messages whose sender is the current App reach these handlers.
            MessagingCenter.Subscribe<App>(Application.Current as App, "SetMenuOptionTabActive",
                sender => {
                    Menuoption();
                });
            
            // The message payload is handed on unchanged as the table to open.
            MessagingCenter.Subscribe<App, dynamic>(Application.Current as App, "ShowTableFromActiveList",
                (sender, TableInfo) =>
                {
                    OpenTableFromActive(TableInfo);
                });

           }

        /// <summary>
        /// Play-money users get the iPhone menu and other users get the regular menu. The
        /// background frame follows whichever menu is toggled. Opening a menu also hides the
        /// filter, so the two never show together. For example, when IsMenuVisible is false, the
        /// call sets it and IsBGFrameVisible to true and IsFilterVisible to false.
        /// </summary>
        public void Menuoption()
        {
            try
            {
                if (ModCommon.IsPlayMoneyUser)
                {
                    if (vm.IsIPhoneMenuVisible)
                    {
                        vm.IsIPhoneMenuVisible = false;
                        vm.IsBGFrameVisible = false;
                    }
                    else
                    {
                        vm.IsIPhoneMenuVisible = true;
                        vm.IsBGFrameVisible = true;
                        vm.IsFilterVisible = false;
                    }
                }
                else
                {
                    if (vm.IsMenuVisible)
                    {
                        vm.IsMenuVisible = false;
                        vm.IsBGFrameVisible = false;
                    }
                    else
                    {
                        vm.IsMenuVisible = true;
                        vm.IsBGFrameVisible = true;
                        vm.IsFilterVisible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewGameLooby-Menuoption " + ex.Message);
            }
        }
        #endregion

        #region Service Methods

        /// <summary>
        /// Clears IsTapped so a sequence left unfinished on an earlier visit cannot block taps. It
        /// then reloads the list and closes every overlay and the filter button.
        /// </summary>
        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                IsTapped = false;
                LoadLobbydata();
                vm.IsShowNoDataFoundIcon = false;
                vm.IsFilterVisible = false;
                vm.IsBGFrameVisible = false;
                vm.IsMenuVisible = false;
                vm.IsIPhoneMenuVisible = false;
                vm.BtnFilterSelected = false;
                vm.ImageFilterSource = "GameLobbyBtnFilterOff";
                if (SettingsImplementationChanges.IsShowGameLobbyGestures)
                {
                    vm.IsVisibleGestureAnimation = true;
                    // Runs a 1000 ms cycle at 16 ms steps. The repeat callback returns true, so
                    // the cycle loops until StopGestureAnimation aborts it by the same name about
                    // 6 seconds later.
                    IconSwipeDownGesture.Animate("ROTATESCROLLGESTUREANIMATION", HandScrollGestureShake(), 16, 1000, Easing.Linear, null, () => true);
                    // The hint's views change on the main thread.
                    Task.Delay(6000).ContinueWith(v => Device.BeginInvokeOnMainThread(StopGestureAnimation));
                    // Clearing the setting means the hint plays only on the first appearance after
                    // the setting is turned on.
                    SettingsImplementationChanges.IsShowGameLobbyGestures = false;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewGameLobby-OnAppearing " + ex.Message);
            }
        }


        /// <summary>
        /// Builds one cycle that moves the icon down and back. Over a 1000 ms run it goes from 0 to
        /// 50 between 200 and 400 ms, from 50 to 100 up to 700 ms, and back to 50 by 800 ms. It
        /// then holds at 50 until the next loop moves it from 0 again at 200 ms.
        /// </summary>
        internal Animation HandScrollGestureShake()
        {
            Animation animationslowadd = new Animation();
            try
            {
                animationslowadd.WithConcurrent(f => { IconSwipeDownGesture.TranslationY = f; }, 0, 50, Easing.Linear, 0.2, 0.4);
                animationslowadd.WithConcurrent(f => { IconSwipeDownGesture.TranslationY = f; }, 50, 100, Easing.Linear, 0.4, 0.7);
                animationslowadd.WithConcurrent(f => { IconSwipeDownGesture.TranslationY = f; }, 100, 50, Easing.Linear, 0.7, .8);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HandScrollGestureShake " + ex.Message + ex.StackTrace);
            }
            return animationslowadd;
        }
        
        /// <summary>
        /// Changes views, so it is queued on the main thread. Any exception is ignored, for example
        /// when the page has already gone away.
        /// </summary>
        public void StopGestureAnimation()
        {
            try
            {
                IconSwipeDownGesture.AbortAnimation("ROTATESCROLLGESTUREANIMATION");
                vm.IsVisibleGestureAnimation = false;
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region OnTap Event
        private async void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The tapped row is the table to open; a second tap waits until the first is done.
            if (e.Item == null || IsTapped)
                return;
            IsTapped = true;
            // Stored before the await so the password callback can still reach the row.
            ObjLobbyData = e.Item;
            await OnTapOpenGameTable();
        }

        /// <summary>
        /// When the limit allows the table, a password-protected table opens a popup whose
        /// ProtectedTableCommand reports the result to GetProtectedCommand. Any other table goes
        /// straight to GetProtectedCommand with true.
        /// </summary>
        public async Task OnTapOpenGameTable()
        {
            try
            {
                if (SetOpenTableLimit(ObjLobbyData.tableid.ToString()))
                {
                    if (ObjLobbyData.IsPassword)
                    {
                        PasswordProtectedPanel PwdPanel = new PasswordProtectedPanel(ObjLobbyData.Password);
                        PwdPanel.ProtectedTableCommand += GetProtectedCommand;
                        await PopupNavigation.Instance.PushAsync(PwdPanel, true);
                    }
                    else
                    {
                        GetProtectedCommand(true);
                    }
                }
                else
                {
                    // When the limit is reached, the guard is released and the popup closed before
                    // the toast shows the maximum count.
                    IsTapped = false;
                    await ModCommon.ClosePopupPage();
                    CustomToast.LongMessage("You can play "+ ModCommon.MaxTableOpenCount + " tables at a time!!!");
                }
            }
            catch (Exception ex)
            {
                // A failure at any step releases the guard so that later taps still work.
                IsTapped = false;
                await ModCommon.ClosePopupPage();
                ModCommon.TraceLog("Error Lobby-Handle_ItemTapped [INNER]" + ex.Message);
            }
        }

        /// <summary>
        /// A false result closes the popup and ends the sequence. A true result marks the page
        /// busy, and that flag stays set until the queued main-thread action runs and clears it.
        /// </summary>
        private async Task GetProtectedCommand(bool IsPasswordOK)
        {
            try
            {
                if (IsPasswordOK == false)
                {
                    IsTapped = false;
                    await ModCommon.ClosePopupPage();
                }
                else
                {
                    vm.IsBusy = true;
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        try
                        {
                            // When a table is already open, nothing is sent, but the busy flag and
                            // the guard are still cleared.
                            if (ModCommon.IsGameTableOpen == false)
                            {
                                ModCommon.ImplemultiTable.NotifyMultiGameTableControl(ObjLobbyData);
                                MessagingCenter.Send(Application.Current as App, "ShowTableGameTable", true);
                            }
                            vm.IsBusy = false;
                            IsTapped = false;
                        }
                        catch (Exception ex)
                        {
                            IsTapped = false;
                            vm.IsBusy = false;
                            ModCommon.TraceLog("Error Lobby-GetProtectedCommand[INNER] " + ex.Message);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                IsTapped = false;
                ModCommon.TraceLog("Error Lobby-GetProtectedCommand " + ex.Message);
            }
        }
        #endregion

        #region MULTI TABLE
        /// <summary>
        /// A table already in ActiveGameList is always allowed, because reopening it does not add
        /// to the count. A new table is allowed only while the count is below the maximum. For
        /// example, with a maximum of 4 and 4 active tables, a new id returns false and one of
        /// those 4 ids returns true. If the check throws, it is logged and the table is allowed.
        /// </summary>
        public bool SetOpenTableLimit(string TableId)
        {
            try
            {
                if (ModCommon.ActiveGameList.ContainsKey(TableId))
                {
                    return true;
                }
                else
                {
                    if (ModCommon.ActiveGameList.Count >= ModCommon.MaxTableOpenCount)
                    {
                        return false;
                    }
                    else
                        return true;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(string.Format("GameTable - SetTableLimit {0} {1}", ex.Message, ex.StackTrace));
            }
            return true;
        }
        #endregion
    }
}
