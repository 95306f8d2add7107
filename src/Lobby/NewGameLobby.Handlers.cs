/*
 * Drives the lobby page's game-type tabs, the filter panel, the menu overlays and the two
 * table-list layouts, all through flags and image names on the view model `vm`. Tab taps funnel
 * into SetGameType, which highlights the tapped game-type tab, hands a game-type code to
 * LobbyFilters, and then calls LoadLobbydata. LoadLobbydata awaits `vm.GetLobbyTables`, stores the
 * result in `ObjLobbyTables` and passes it to SetDataToList, which binds the ring-game tables to
 * whichever of `GameTableList` or `GameTableList2` is visible. Pinch and rotate gestures swap
 * which list is visible and rebind. Background taps and the reset item close the overlays,
 * reloading when the filter panel closes. `IsBGFrameVisible` is raised and lowered together with
 * each overlay.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Lobby;
using WelmeRa.Views.Profile;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;

namespace WelmeRa.Views.Lobby
{
    public partial class NewGameLobby : ContentPage, IDisposable
    {
        /// <summary>
        /// Selects the current game type.
        /// </summary>
        /// <param name="FilterType">Filter type.</param>
        public void SetGameType(string FilterType)
        {
            // Any exception is written to the trace log and not rethrown, so a failed tap leaves
            // whatever flags were already changed.
            try
            {
                // A FilterType that matches no case changes no state, but it still reaches the
                // reload below because it is not "FILTER".
                switch (FilterType)
                {
                case "ALL":
                    // Tapping the tab that is already selected skips this block, yet the reload
                    // after the switch still runs. For example, a second tap on TEXAS does not
                    // reset any images but does call LoadLobbydata again.
                    if (!vm.BtnAllSelected)
                    {
                        vm.BtnAllSelected = true;
                        vm.BtnTexasSelected = false;
                        vm.BtnPLOSelected = false;
                        vm.BtnHiLoSelected = false;
                        vm.Btn5CardsSelected = false;
                        // Choosing a game type also clears the filter button's selected flag,
                        // though it leaves `IsFilterVisible` and the panel as they were.
                        vm.BtnFilterSelected = false;
                        vm.ImageAllSource = "btnAll_2";
                        vm.ImageTexasSource = "btnTexas1";
                        vm.ImagePLOSource = "btnOmaha_1";
                        vm.ImageHILOSource = "GameLobbyBtnHILOOff";
                        vm.Image5CardsSource = "GameLobbyBtn5CardsOff";
                        vm.ImageFilterSource = "GameLobbyBtnFilterOff";
                        // The code is assigned before the tab-specific LobbyFilters call, so that
                        // call runs with the new GameType already in place. Each case pairs its
                        // own code with its own setter.
                        LobbyFilters.GameType = "AT";
                        LobbyFilters.SetGameType();
                    }
                    break;
                case "TEXAS":
                    if (!vm.BtnTexasSelected)
                    {
                        vm.BtnTexasSelected = true;
                        vm.BtnAllSelected = false;
                        vm.BtnPLOSelected = false;
                        vm.BtnHiLoSelected = false;
                        vm.Btn5CardsSelected = false;
                        vm.BtnFilterSelected = false;
                        vm.ImageTexasSource = "btnTexas2";
                        vm.ImageAllSource = "btnAll_1";
                        vm.ImagePLOSource = "btnOmaha_1";
                        vm.ImageHILOSource = "GameLobbyBtnHILOOff";
                        vm.Image5CardsSource = "GameLobbyBtn5CardsOff";
                        vm.ImageFilterSource = "GameLobbyBtnFilterOff";
                        LobbyFilters.GameType = "TX";
                        LobbyFilters.SetTexasTab();
                    }
                    break;
                case "PLO":
                    if (!vm.BtnPLOSelected)
                    {
                        vm.BtnPLOSelected = true;
                        vm.BtnAllSelected = false;
                        vm.BtnTexasSelected = false;
                        vm.BtnHiLoSelected = false;
                        vm.Btn5CardsSelected = false;
                        vm.BtnFilterSelected = false;
                        vm.ImagePLOSource = "btnOmaha_2";
                        vm.ImageAllSource = "btnAll_1";
                        vm.ImageTexasSource = "btnTexas1";
                        vm.ImageHILOSource = "GameLobbyBtnHILOOff";
                        vm.Image5CardsSource = "GameLobbyBtn5CardsOff";
                        vm.ImageFilterSource = "GameLobbyBtnFilterOff";
                        LobbyFilters.GameType = "OH";
                        LobbyFilters.SetOmahaTab();
                    }
                    break;
                case "HILO":
                    if (!vm.BtnHiLoSelected)
                    {
                        vm.BtnHiLoSelected = true;
                        vm.BtnAllSelected = false;
                        vm.BtnTexasSelected = false;
                        vm.BtnPLOSelected = false;
                        vm.Btn5CardsSelected = false;
                        vm.BtnFilterSelected = false;
                        vm.ImageHILOSource = "GameLobbyBtnHILOOn";
                        vm.ImageAllSource = "btnAll_1";
                        vm.ImageTexasSource = "btnTexas1";
                        vm.ImagePLOSource = "btnOmaha_1";
                        vm.Image5CardsSource = "GameLobbyBtn5CardsOff";
                        vm.ImageFilterSource = "GameLobbyBtnFilterOff";
                        LobbyFilters.GameType = "HILO";
                        LobbyFilters.SetOmahaHILOTab();
                    }
                    break;
                case "5CARD":
                    if (!vm.Btn5CardsSelected)
                    {
                        vm.Btn5CardsSelected = true;
                        vm.BtnAllSelected = false;
                        vm.BtnTexasSelected = false;
                        vm.BtnPLOSelected = false;
                        vm.BtnHiLoSelected = false;
                        vm.BtnFilterSelected = false;
                        vm.Image5CardsSource = "GameLobbyBtn5CardsOn";
                        vm.ImageAllSource = "btnAll_1";
                        vm.ImageTexasSource = "btnTexas1";
                        vm.ImagePLOSource = "btnOmaha_1";
                        vm.ImageHILOSource = "GameLobbyBtnHILOOff";
                        vm.ImageFilterSource = "GameLobbyBtnFilterOff";
                        LobbyFilters.GameType = "HL5";
                        LobbyFilters.SetBigOTab();
                    }
                    break;
                case "FILTER":
                        // Play-money users cannot open the filter panel. Because this returns
                        // before the check after the switch, no reload happens either.
                        if (ModCommon.IsPlayMoneyUser)
                        {
                            return;
                        }
                        // Opening the panel hides both menu variants so the filter is the only
                        // overlay over the background frame. If the filter is already selected,
                        // nothing changes.
                        if (!vm.BtnFilterSelected)
                        {
                            vm.BtnFilterSelected = true;
                            vm.ImageFilterSource = "GameLobbyBtnFilterOn";
                            vm.IsFilterVisible = true;
                        vm.IsBGFrameVisible = true;
                        vm.IsMenuVisible = false;
                        vm.IsIPhoneMenuVisible = false;
                        }
                        break;
                    
                }
                // FILTER only opens the panel. The data is reloaded later, when the panel is
                // closed by OnImageBGTap or ItemClicked_Reset.
                if (FilterType != "FILTER")
                {
                    this.LoadLobbydata();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(string.Format("Hand Replayer SetHandFilterType() {0} {1}", ex.Message, ex.StackTrace));
            }
        }

        /// <summary> 
        /// This method is used to set all game type
        /// </summary>
        void OnTabAll_Tapped(System.Object sender, System.EventArgs e)
        {
            this.SetGameType("ALL");
        }

        /// <summary> 
        /// This method is used to set texas game type
        /// </summary>
        void OnTabTexas_Tapped(System.Object sender, System.EventArgs e)
        {
            this.SetGameType("TEXAS");
        }

        /// <summary> 
        /// This method is used to set pot limit game type
        /// </summary>
        void OnTabPLO_Tapped(System.Object sender, System.EventArgs e)
        {
            this.SetGameType("PLO");
        }

        /// <summary> 
        /// This method is used to set hilo game type
        /// </summary>
        void OnTabHILO_Tapped(System.Object sender, System.EventArgs e)
        {
            this.SetGameType("HILO");
        }

        /// <summary> 
        /// This method is used to set 5card game type
        /// </summary>
        void OnTab5Card_Tapped(System.Object sender, System.EventArgs e)
        {
            this.SetGameType("5CARD");
        }

        /// <summary> 
        /// This method is used to set filter game type
        /// </summary>
        void OnTabFilter_Tapped(System.Object sender, System.EventArgs e)
        {
            // Routing through SetGameType makes the play-money check and the no-reload rule apply
            // to this tap.
            this.SetGameType("FILTER");
        }


        /// <summary> 
        /// This method is used to load game lobby data
        /// </summary>
        public async void LoadLobbydata()
        {
            // The method is async void, so callers continue at once and do not wait for the
            // tables. Exceptions from the await are caught here, not by the caller.
            try
            {
                // The no-data icon is hidden while loading. SetDataToList decides afterwards
                // whether it shows again.
                vm.IsShowNoDataFoundIcon = false;
                vm.IsBusy = true;
                // On success, the busy indicator is cleared only after the tables are placed into
                // the visible list.
                ObjLobbyTables = await vm.GetLobbyTables();
                this.SetDataToList();
                vm.IsBusy = false;
            }
            catch (Exception ex)
            {
                // On failure, SetDataToList is not called, so the lists keep their previous
                // bindings and the icon stays hidden.
                vm.IsBusy = false;
                ModCommon.TraceLog("Error Lobby-LoadLobbydata " + ex.Message);
            }
        }
        /// <summary> 
        /// This method is used to set game lobby data into list
        /// </summary>
        public void SetDataToList()
        {
            try
            {
                // There are three outcomes. A null result or null RingGameTables clears both lists
                // and shows the no-data icon. Otherwise the tables go to the visible list. A
                // non-null but empty collection still counts as data and hides the icon.
                if (ObjLobbyTables != null)
                {
                    if (ObjLobbyTables.RingGameTables != null)
                    {
                        if (GameTableList.IsVisible)
                        {
                            // Setting the source to null first means assigning the same collection
                            // object again is still a change of ItemsSource.
                            GameTableList.ItemsSource = null;
                            GameTableList.ItemsSource = ObjLobbyTables.RingGameTables;
                            // The hidden list's source is cleared so that only one of the two
                            // lists holds the tables at a time.
                            GameTableList2.FlowItemsSource = null;
                        }
                        else
                        {
                            // This branch is also taken when neither list is visible, so the
                            // tables then bind to `GameTableList2`.
                            GameTableList2.FlowItemsSource = null;
                            GameTableList2.FlowItemsSource = ObjLobbyTables.RingGameTables;
                            GameTableList.ItemsSource = null;
                        }
                        vm.IsShowNoDataFoundIcon = false;
                    }
                    else
                    {
                        GameTableList.ItemsSource = null;
                        GameTableList2.FlowItemsSource = null;
                        vm.IsShowNoDataFoundIcon = true;
                    }
                }
                else
                {
                    GameTableList.ItemsSource = null;
                    GameTableList2.FlowItemsSource = null;
                    vm.IsShowNoDataFoundIcon = true;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Lobby-SetDataToList " + ex.Message);
            }
        }

        /// <summary>
        /// Every rotate event toggles the layout, because no gesture status is checked here.
        /// </summary>
        void Cell_Rotated(System.Object sender, MR.Gestures.RotateEventArgs e)
       {
            ChangeGameTableStyle();

       }

        void ChangeGameTable_PinchUpdated(System.Object sender, Xamarin.Forms.PinchGestureUpdatedEventArgs e)
        {
            // Only the completed pinch toggles the layout, so one pinch swaps it once rather than
            // on every update.
            if (e.Status == GestureStatus.Completed)
            {
                ChangeGameTableStyle();
            }
        }
        public void ChangeGameTableStyle()
        {
            try
            {
                // The layout cannot be switched while the filter panel is open. If neither list is
                // visible, no swap happens, but the data is still rebound to `GameTableList2`.
                if (!vm.IsFilterVisible)
                {
                    if (GameTableList.IsVisible)
                    {
                        GameTableList.IsVisible = false;
                        GameTableList2.IsVisible = true;
                    }
                    else if (GameTableList2.IsVisible)
                    {
                        GameTableList2.IsVisible = false;
                        GameTableList.IsVisible = true;
                    }
                    // The data is rebound after the swap so the newly visible list gets the tables
                    // and the hidden one is emptied.
                    SetDataToList();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ChangeGameTableStyle " + ex.Message);
            }
        }

       void OnImageBGTap(object sender, EventArgs args)
       {
            try
            {
                // The menu that is closed depends on the user kind: the iPhone menu for play-money
                // users and the main menu otherwise. This mirrors MenuOption_OnMenuClicked.
                if (ModCommon.IsPlayMoneyUser)
                {
                    if (vm.IsIPhoneMenuVisible)
                    {
                        vm.IsIPhoneMenuVisible = false;
                        vm.IsBGFrameVisible = false;
                    }
                }
                else
                {
                    if (vm.IsMenuVisible)
                    {
                        vm.IsMenuVisible = false;
                        vm.IsBGFrameVisible = false;
                    }
                }


                // Closing the filter panel this way applies the filters first and then starts the
                // reload, so the request is made after ApplyFilters has run.
                if (vm.IsFilterVisible)
                {
                    vm.BtnFilterSelected = false;
                    vm.ImageFilterSource = "GameLobbyBtnFilterOff";
                    vm.IsFilterVisible = false;
                    vm.IsBGFrameVisible = false;
                    LobbyFilters.ApplyFilters();
                    this.LoadLobbydata();
                }
            }
            catch (Exception ex)
            {                
                ModCommon.TraceLog("Error OnImageBGTap " + ex.Message);
            }
        }

       public void ItemClicked_Reset(object sender, EventArgs e)
       {
            try
            {
                // This acts as a toggle. When the panel is open, it closes it and reloads without
                // calling ApplyFilters, unlike a background tap. When it is closed, it opens it as
                // the FILTER case does, but without the play-money check or the button image
                // change.
                if (vm.IsFilterVisible)
                {
                    vm.BtnFilterSelected = false;
                    vm.ImageFilterSource = "GameLobbyBtnFilterOff";
                    vm.IsFilterVisible = false;
                    vm.IsBGFrameVisible = false;

                    this.LoadLobbydata();
                    // The toast appears right away, because LoadLobbydata is not awaited and the
                    // tables may still be loading.
                    CustomToast.ShortMessage("Game lobby settings set successfully!!!");
                }
                else
                {
                    vm.IsFilterVisible = true;
                    vm.IsBGFrameVisible = true;
                    vm.IsMenuVisible = false;
                    vm.IsIPhoneMenuVisible = false;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ItemClicked_Reset" + ex.Message);
            }

        }

        public void OnMainLobbyItemClicked(string SomeData)
        {
               
        }

        public void OpenTableFromActive(object TableInfo)
        {
            try
            {
                // The work is posted to the main thread. The outer try covers only the posting;
                // errors raised inside the lambda are handled by the inner try.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        // The dynamic cast defers member binding to runtime, so a TableInfo of an
                        // unexpected shape fails here and lands in the inner catch.
                        ModCommon.ImplemultiTable.NotifyMultiGameTableControl((dynamic)TableInfo);
                        // The table screen is requested only when no game table is already open.
                        // On iOS, the topmost modal page is popped first.
                        if (!ModCommon.IsGameTableOpen)
                        {
                            if (Device.RuntimePlatform == Device.iOS)
                            {
                                if (Navigation.ModalStack.Count > 0)
                                {
                                    await Navigation.PopModalAsync();
                                }
                            }
                            MessagingCenter.Send((App)Application.Current, "ShowTableGameTable", true);
                        }
                        // The loading page removal is sent on both the success path and the error
                        // path, so the loading page does not stay up after a failure.
                        MessagingCenter.Send((App)Application.Current, "RemoveGameLoadingPage");
                    }
                    catch (Exception ex)
                    {
                        MessagingCenter.Send((App)Application.Current, "RemoveGameLoadingPage");
                        ModCommon.TraceLog("Error Lobby-OpenTableFromActive [INNER] " + ex.Message + ex.StackTrace.ToString());
                    }
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Lobby-OpenTableFromActive " + ex.Message);
            }
        }
        /// <summary>
        /// IsClick true opens the menu that matches the user kind together with the background
        /// frame. False closes that same pair.
        /// </summary>
        private void MenuOption_OnMenuClicked(bool IsClick)
        {
            try
            {
                if (ModCommon.IsPlayMoneyUser)
                {
                    if (IsClick)
                    {
                        vm.IsIPhoneMenuVisible = true;
                        vm.IsBGFrameVisible = true;
                    }
                    else
                    {
                        vm.IsIPhoneMenuVisible = false;
                        vm.IsBGFrameVisible = false;
                    }
                }
                else
                {
                    if (IsClick)
                    {
                        vm.IsMenuVisible = true;
                        vm.IsBGFrameVisible = true;
                    }
                    else
                    {
                        vm.IsMenuVisible = false;
                        vm.IsBGFrameVisible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameLobby-MenuOption_OnMenuClicked " + ex.Message);
            }
        }

        void OnNickname_Tapped(System.Object sender, System.EventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // This avoids stacking a second ProfilePage when one is already the top modal.
                    // An empty modal stack always allows the push.
                    if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(ProfilePage))
                    {
                        App.objMainUserViewModel.isBackBtnVisible = true;
                        // The push is not awaited, so the lambda returns before the profile page
                        // is shown.
                        Navigation.PushModalAsync(new ProfilePage());
                    }
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameLobby-OnNickname_Tapped " + ex.Message);
            }
        }

        ~NewGameLobby()
        {
            // The finalizer goes through the public Dispose, which in turn calls Dispose(true).
            Dispose();
        }
        /// <summary>
        /// This method is used to dispose spoker.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed after disposal, so a page that was disposed explicitly
            // does not run the finalizer.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The `disposed` flag makes repeated calls no-ops. It is set only after the handle is
            // released, so if `handle.Dispose` throws, the flag stays false.
            if (this.disposed) return;
            if (disposing)
            {
                // `handle` is released only on the disposing path.
                this.handle.Dispose();
            }


            this.disposed = true;
        }
    }
}
