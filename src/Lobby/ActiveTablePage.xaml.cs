/*
 * Code-behind for a lobby page that lists the user's open tables and watched tournament tables
 * under two tabs (Active and Watcher) and shows their count on the tab badge. The constructor
 * binds the page to one GameLobbyViewModel and subscribes to MessagingCenter messages that reload
 * the list, refresh the badge, toggle the menu overlay or add and remove watched tournaments.
 * Reloading goes through BindDataToListView, which awaits the view model and then reapplies the
 * remembered tab through SetTab. Tapping a row locks further taps with IsTapped, shows a loading
 * screen and hands the row to the multi-table control on the main thread. Closing a row sends a
 * close message keyed by table or tournament id and drops the row from the watcher list.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Microsoft.Win32.SafeHandles;
using Plugin.Badge.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Lobby;

namespace WelmeRa.Views.Lobby
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActiveTablePage : ContentPage, IDisposable
    {
        /// <summary>
        /// Single view model for the page: ActiveTableCount feeds the badge, Items fills the Active
        /// tab and WatcherItems fills the Watcher tab.
        /// </summary>
        readonly GameLobbyViewModel vm = new GameLobbyViewModel();
        /// <summary>
        /// Set by OnCloseTable: the plain table id for a regular table, or tournament id, dash,
        /// table id for a tournament table; for tournament 12, table 3 it becomes "12-3".
        /// </summary>
        string TableID;
        /// <summary>
        /// Remembers the selected tab so a reload can show the same one again; SetTab recognises
        /// only "Active" and "Watcher".
        /// </summary>
        string ActiveTab = "Active";

        /// <summary>
        /// Row from the last accepted tap, kept so the queued OnTableTap work can pass it on.
        /// </summary>
        dynamic TableData;
        /// <summary>
        /// Blocks further taps while a table is opening; cleared when OnTableTap finishes or fails,
        /// and again on each OnAppearing.
        /// </summary>
        bool IsTapped;

        bool disposed;
        /// <summary>
        /// The only object Dispose(true) releases; ownsHandle is false, so disposing it never
        /// closes the underlying handle.
        /// </summary>
        SafeHandle handle = new SafeFileHandle(IntPtr.Zero, false);

        public ActiveTablePage()
        {
            // Assigned before InitializeComponent so the bindings it creates resolve against vm
            // straight away.
            BindingContext = vm;
            InitializeComponent();

            // The view model raises this to ask for a reload, and the page responds by reloading
            // the whole list.
            vm.UpdateActiveTableLobby += () =>
            {
                BindDataToListView();
            };

            MessagingCenter.Subscribe<App>(Application.Current, "SetMenuOptionTabActive", (sender) =>
            {
                Menuoption();
            });

            // This message and LoadValuesAfterLogin refresh only the badge count, not the rows.
            MessagingCenter.Subscribe<App>(Application.Current, "ActiveTableList", (sender) =>
            {
                GetActiveTablesCount();
            });

            MessagingCenter.Subscribe<App>(Application.Current, "LoadValuesAfterLogin", (sender) =>
            {
                GetActiveTablesCount();
            });

            // Watched tournaments are added and removed in the view model alone; the list is not
            // reloaded here.
            MessagingCenter.Subscribe<App, Models.TournamentInfo>(Application.Current, "AddTourneyWatcherTables", (sender, ObjData) =>
            {
                vm.AddWatcherTourney(ObjData);
            });

            MessagingCenter.Subscribe<App, string>(Application.Current, "RemoveTourneyWatcherTables", (sender, TableId) =>
            {
                vm.CloseWatcherFromTable(TableId);
            });

            MessagingCenter.Subscribe<App>(Application.Current, "ActiveTableListAndCount", (sender) =>
            {
                // Marshalled to the main thread because UpdateActivePlayerList touches controls.
                Device.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        UpdateActivePlayerList();
                    }
                    catch (Exception)
                    {
                    }
                });
            });
        }

        /// <summary>
        /// Both calls are async void, so each returns at its first await and the time request goes
        /// out before the count or the list has finished loading.
        /// </summary>
        public void UpdateActivePlayerList()
        {
            try
            {
                GetActiveTablesCount();
                BindDataToListView();
                App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute("CURRTIME\t0\n");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Binds the badge text by property name; the binding resolves through the page's
        /// BindingContext, which is vm, and is applied on the main thread.
        /// </summary>
        public async void GetActiveTablesCount()
        {
            await vm.GetActiveTablesCount();

            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    this.SetBinding(TabBadge.BadgeTextProperty, nameof(vm.ActiveTableCount));
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("ActiveTablePage GetActiveTablesCount" + ex.Message);
                }
            });
        }

        #region CS Code
        /// <summary>
        /// Flips the overlay: play-money users get IPhoneMenuOption, others get MenuOption, and
        /// FrameTourn always takes the same new visibility as the chosen menu.
        /// </summary>
        public void Menuoption()
        {
            try
            {
                if (ModCommon.IsPlayMoneyUser)
                {
                    if (IPhoneMenuOption.IsVisible)
                    {
                        IPhoneMenuOption.IsVisible = false;
                        FrameTourn.IsVisible = false;
                    }
                    else
                    {
                        IPhoneMenuOption.IsVisible = true;
                        FrameTourn.IsVisible = true;
                    }
                }
                else
                {
                    if (MenuOption.IsVisible)
                    {
                        MenuOption.IsVisible = false;
                        FrameTourn.IsVisible = false;
                    }
                    else
                    {
                        MenuOption.IsVisible = true;
                        FrameTourn.IsVisible = true;
                    }
                }
            }
            catch (Exception) { }
        }
        #endregion CS Code

        /// <summary>
        /// A tap on the background only hides an open overlay and never shows it.
        /// </summary>
        private void OnImageBGTap(object sender, EventArgs args)
        {
            try
            {
                if (ModCommon.IsPlayMoneyUser)
                {
                    if (IPhoneMenuOption.IsVisible)
                    {
                        IPhoneMenuOption.IsVisible = false;
                        FrameTourn.IsVisible = false;
                    }
                }
                else
                {
                    if (MenuOption.IsVisible)
                    {
                        MenuOption.IsVisible = false;
                        FrameTourn.IsVisible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnImageBGTap " + ex.Message);
            }
        }

        /// <summary>
        /// Disables the list and sets busy while working; each exit path, normal or through the
        /// catch, turns both back.
        /// </summary>
        public async void OnCloseTable(object sender, EventArgs args)
        {
            try
            {
                ActiveTableList.IsEnabled = false;
                vm.IsBusy = true;

                // The sender is the row's BoxView, whose BindingContext is the row model; any
                // other sender makes the cast throw and lands in the catch.
                GameLobbyViewModel.ActiveTableTabModel ObjData = (GameLobbyViewModel.ActiveTableTabModel)(((BoxView)sender).BindingContext);

                if (ObjData.IsTable)
                {
                    TableID = ObjData.tableid.ToString();
                }
                else
                {
                    TableID = ObjData.Tournamentid.ToString() + "-" + ObjData.tableid.ToString();
                }

                // Whoever subscribes to CloseTableFromActiveList does the closing; this page only
                // sends the id.
                MessagingCenter.Send<App, string>((App)Application.Current, "CloseTableFromActiveList", TableID);

                ActiveTableList.IsEnabled = true;

                // Called for regular tables as well as tournament tables.
                vm.RemoveWatcherTourney(ObjData);
                vm.IsBusy = false;

            }
            catch (Exception ex)
            {
                ActiveTableList.IsEnabled = true;
                vm.IsBusy = false;
                ModCommon.TraceLog("Error ActiveTab-OnCloseTable " + ex.Message);
            }
        }

        /// <summary>
        /// Resets the tap lock, reloads rows and count, and starts with the menu overlay hidden.
        /// </summary>
        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();

                IsTapped = false;

                BindDataToListView();
                GetActiveTablesCount();

                MenuOption_OnMenuClicked(false);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ActiveTab-OnAppearing " + ex.Message);
            }
        }

        /// <summary>
        /// Keeps the list disabled and the busy flag set until the view model has fetched the
        /// tables.
        /// </summary>
        public async void BindDataToListView()
        {
            try
            {
                vm.IsBusy = true;
                ActiveTableList.IsEnabled = false;

                await vm.GetActiveTables();

                // Clearing first ensures SetTab's assignment is a real change even when the view
                // model returned the same collection instance.
                ActiveTableList.FlowItemsSource = null;
                // Shows whichever tab was selected before the reload.
                SetTab(ActiveTab);

                ActiveTableList.IsEnabled = true;
                vm.IsBusy = false;
            }
            catch (Exception ex)
            {
                ActiveTableList.IsEnabled = true;
                vm.IsBusy = false;
                ModCommon.TraceLog("Error ActiveTab-BindDataToListView " + ex.Message);
            }
        }

        private async void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // A null item is ignored and leaves the tap lock untouched.
                if (e.Item == null)
                {
                    return;
                }

                // While a table is still opening, further taps are dropped rather than queued.
                if (!IsTapped)
                {
                    IsTapped = true;
                    // TableData is set only on an accepted tap, and OnTableTap reads it later on
                    // the main thread.
                    TableData = e.Item;
                    // The loading screen is shown before the open work is queued.
                    await ModCommon.ShowGamePageLoading();

                    // The returned task is not awaited; the handler finishes once the work is
                    // queued.
                    OnTableTap();
                }
            }
            catch (Exception ex)
            {
                IsTapped = false;
                ModCommon.TraceLog("Error ActiveTables-Handle_ItemTapped " + ex.Message);
            }
        }

        /// <summary>
        /// Queues the work on the main thread and returns without waiting for it to run.
        /// </summary>
        public async Task OnTableTap()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    // Passes the stored row to the multi-table control, then shows the game table
                    // only if one is not open yet.
                    ModCommon.ImplemultiTable.NotifyMultiGameTableControl(TableData);

                    if (!ModCommon.IsGameTableOpen)
                    {
                        MessagingCenter.Send<App, bool>((App)Application.Current, "ShowTableGameTable", true);
                    }

                    ModCommon.ClosePopupPage();
                    // The lock is released only after the popup is closed, so the next tap cannot
                    // start before then.
                    IsTapped = false;
                }
                catch (Exception ex)
                {
                    IsTapped = false;
                    ModCommon.TraceLog("Error ActiveTables-OpenTableFromActive [INNER] " + ex.Message + ex.StackTrace);
                }
            });
        }

        private void Active_Clicked(object sender, EventArgs e)
        {
            try
            {
                SetTab("Active");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ActiveTables-Active_Clicked " + ex.Message);
            }
        }

        private void Watcher_Clicked(object sender, EventArgs e)
        {
            try
            {
                SetTab("Watcher");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ActiveTables-Watcher_Clicked " + ex.Message);
            }
        }

        /// <summary>
        /// An unrecognised header changes nothing, and a null collection leaves the empty label as
        /// it was.
        /// </summary>
        private void SetTab(string Header)
        {
            try
            {
                if (Header == "Active")
                {
                    ImgActiveTabBG.Opacity = 1;
                    ImgWatcherTabBG.Opacity = 0;
                    ActiveTab = "Active";

                    ActiveTableList.FlowItemsSource = vm.Items;

                    if (vm.Items != null)
                    {
                        if (vm.Items.Count > 0)
                        {
                            // The empty label is shown only when the selected collection exists
                            // and has no rows.
                            lblActiveTable.IsVisible = false;
                        }
                        else
                        {
                            lblActiveTable.IsVisible = true;
                        }
                    }
                }
                else if (Header == "Watcher")
                {
                    ImgWatcherTabBG.Opacity = 1;
                    ImgActiveTabBG.Opacity = 0;
                    ActiveTab = "Watcher";
                    ActiveTableList.FlowItemsSource = vm.WatcherItems;

                    if (vm.WatcherItems != null)
                    {
                        if (vm.WatcherItems.Count > 0)
                        {
                            lblActiveTable.IsVisible = false;
                        }
                        else
                        {
                            lblActiveTable.IsVisible = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ActiveTab-SetTab " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the overlay explicitly, unlike Menuoption, which toggles: true shows the user's
        /// menu and FrameTourn, false hides both.
        /// </summary>
        private void MenuOption_OnMenuClicked(bool IsClick)
        {
            try
            {
                if (ModCommon.IsPlayMoneyUser)
                {
                    if (IsClick)
                    {
                        IPhoneMenuOption.IsVisible = true;
                        FrameTourn.IsVisible = true;
                    }
                    else
                    {
                        IPhoneMenuOption.IsVisible = false;
                        FrameTourn.IsVisible = false;
                    }
                }
                else
                {
                    if (IsClick)
                    {
                        MenuOption.IsVisible = true;
                        FrameTourn.IsVisible = true;
                    }
                    else
                    {
                        MenuOption.IsVisible = false;
                        FrameTourn.IsVisible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ActiveTab-MenuOption_OnMenuClicked " + ex.Message);
            }
        }

        ~ActiveTablePage()
        {
            Dispose();
        }

        /// <summary>
        /// After an explicit dispose the finalizer is suppressed, so the cleanup does not run a
        /// second time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes every call after the first a no-op.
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
