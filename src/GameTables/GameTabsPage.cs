using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.CommanPages;

namespace WelmeRa.Views.GameTables
{
    /// <summary>
    /// The open game tables, a tab each, shown over the lobby while ModCommon.IsGameTableOpen. The lobby hands it a
    /// table (ImplemultiTable) and asks to show it (ShowTableGameTable); a running tournament's table comes with
    /// OPENTOURNAMENTTABLE.
    /// </summary>
    public class GameTabsPage : TabbedPage
    {
        private LoadingPagePopup loading;

        public GameTabsPage()
        {
            var app = (App)Application.Current;
            ModCommon.ImplemultiTable.UpdateMultiTable += (tableData) => OpenTable((Models.Table)tableData, false);
            MessagingCenter.Subscribe<App, bool>(app, "ShowTableGameTable", (sender, show) => Device.BeginInvokeOnMainThread(() => Show(show)));
            // The MTOURNAMENTSTARTED fields: the tournament, its table, its name and its game type.
            MessagingCenter.Subscribe<App, string[]>(app, "OPENTOURNAMENTTABLE", (sender, values) => Device.BeginInvokeOnMainThread(() =>
            {
                OpenTable(new Models.Table { TourneyID = values[1], tableid = values[2], TableName = values[3], GameType = values[4] }, true);
                Show(true);
                // The player plays the tournament now: it leaves the watcher tables.
                MessagingCenter.Send(app, "RemoveTourneyWatcherTables", values[1]);
                MessagingCenter.Send(app, "RemoveGameLoadingPage");
            }));
            MessagingCenter.Subscribe<App>(app, "AddGameLoadingPage", (sender) => Device.BeginInvokeOnMainThread(() =>
                PopupNavigation.Instance.PushAsync(loading = new LoadingPagePopup())));
            MessagingCenter.Subscribe<App>(app, "RemoveGameLoadingPage", (sender) => Device.BeginInvokeOnMainThread(() =>
            {
                if (loading != null && PopupNavigation.Instance.PopupStack.Contains(loading))
                    PopupNavigation.Instance.RemovePageAsync(loading);
                loading = null;
            }));
            MessagingCenter.Subscribe<App>(app, "ChangeTableTheme", (sender) => Device.BeginInvokeOnMainThread(() =>
            {
                foreach (var table in Children.OfType<GameTable>())
                    table.ChangeTableTheme();
            }));
            MessagingCenter.Subscribe<App, string[]>(app, "SetPlayerNoteColor", (sender, args) => (CurrentPage as GameTable)?.SetColorCode(args));
            // The active tables page closes a table by its id (a tournament's as "tournamentid-tableid").
            MessagingCenter.Subscribe<App, string>(app, "CloseTableFromActiveList", (sender, id) => Device.BeginInvokeOnMainThread(() =>
            {
                var table = Children.OfType<GameTable>().FirstOrDefault(t => t.objGameTablesViewModel.tableid == id
                    || t.objGameTablesViewModel.TourneyID + "-" + t.objGameTablesViewModel.tableid == id);
                if (table != null)
                    Close(table);
            }));
            CurrentPageChanged += (sender, args) =>
            {
                foreach (var table in Children.OfType<GameTable>())
                {
                    if (table == CurrentPage)
                        table.ChangeSetTopTable();
                    else
                        table.ChangeHideTopTable();
                }
            };
        }

        /// <summary>The table's tab, made and connected the first time it is opened; a tournament waiting for its table has none yet.</summary>
        private void OpenTable(Models.Table tableData, bool IsTourney)
        {
            if (string.IsNullOrEmpty(tableData.tableid))
                return;
            var table = Children.OfType<GameTable>().FirstOrDefault(t => t.objGameTablesViewModel.tableid == tableData.tableid);
            if (table == null)
            {
                table = new GameTable(tableData, IsTourney);
                Children.Add(table);
                ModCommon.ActiveGameList[tableData.tableid] = tableData;
                MessagingCenter.Send((App)Application.Current, "ActiveTableList");
            }
            CurrentPage = table;
        }

        /// <summary>The player leaves the table: it is closed and leaves the open tables.</summary>
        private void Close(GameTable table)
        {
            table.SendLogout();
            table.Dispose();
            Children.Remove(table);
            ModCommon.ActiveGameList.Remove(table.objGameTablesViewModel.tableid);
            MessagingCenter.Send((App)Application.Current, "ActiveTableListAndCount");
        }

        private void Show(bool IsShow)
        {
            if (IsShow == ModCommon.IsGameTableOpen || (IsShow && Children.Count == 0))
                return;
            ModCommon.IsGameTableOpen = IsShow;
            if (IsShow)
                Application.Current.MainPage.Navigation.PushModalAsync(this);
            else
                Application.Current.MainPage.Navigation.PopModalAsync();
        }

        /// <summary>The player leaves the table on show: it is closed, and the lobby comes back when no table is left.</summary>
        public Task LeaveCurrentTable()
        {
            if (CurrentPage is GameTable table)
                Close(table);
            if (Children.Count == 0)
                Show(false);
            return Task.CompletedTask;
        }

        /// <summary>Back goes to the lobby; the tables play on.</summary>
        protected override bool OnBackButtonPressed()
        {
            Show(false);
            return true;
        }
    }
}
