using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.WebCall;

namespace WelmeRa.ViewModels.Lobby
{
    /// <summary>The lobby pages' data from the web API.</summary>
    public class GameLobbyViewModel : ChangePropertyClass
    {
        /// <summary>Asks the page for a fresh tournament list.</summary>
        public Action UpdateTournamentLobby;
        /// <summary>Ask the ring-game lobby and the active tables page for fresh lists.</summary>
        public Action UpdateGameLobby, UpdateActiveTableLobby;

        /// <summary>The game types the ring-game and the tournament lobby show, as their tabs and filter panels set them.</summary>
        public LobbyFilter LobbyFilters { get; } = new LobbyFilter();
        public LobbyFilter TourneyFilters { get; } = new LobbyFilter();

        /// <summary>The request of a call that names only the skin.</summary>
        private static CommonFilter SkinRequest() => new CommonFilter { SkinId = App.objMainUserViewModel.SkinID };

        /// <summary>The request of a lobby call: the player, the filter's game type and the tables open on this phone.</summary>
        private LobbyFilter Request(LobbyFilter filter) => new LobbyFilter
        {
            SkinId = App.objMainUserViewModel.SkinID,
            NickName = App.objMainUserViewModel.UserEmail,
            GameType = filter?.GameType,
            TableIds = ModCommon.ActiveGameList.Keys.ToList()
        };

        public Task<MTTTables> GetAllTournaments() => WebServiceCall.GetDataFromAPI<MTTTables>("GetAllTournaments", SkinRequest());

        public Task<RewardDetails> GetRewardDetails() => WebServiceCall.GetDataFromAPI<RewardDetails>("GetRewardDetails", SkinRequest());

        /// <summary>The tournament lobby's list, of the game type its tabs and filter panel chose.</summary>
        public Task<MTTTables> GetTourneyLobbyTables() => WebServiceCall.GetDataFromAPI<MTTTables>("GetAllTournaments", Request(TourneyFilters));

        public Task<RingTables> GetLobbyTables() => WebServiceCall.GetDataFromAPI<RingTables>("GetLobbyTables", Request(LobbyFilters));

        /// <summary>The tables open on this phone, with their figures from the game server; the badge counts them.</summary>
        private async Task<ObservableCollection<ActiveTableTabModel>> ActiveTables()
        {
            try
            {
                var rows = await WebServiceCall.GetDataFromAPI<ObservableCollection<ActiveTableTabModel>>("GetActiveTables", Request(null));
                ActiveTableCount = rows.Count > 0 ? rows.Count.ToString() : "";
                return rows;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameLobbyViewModel-ActiveTables " + ex.Message);
                return Items;
            }
        }

        public async Task GetActiveTables() => Items = await ActiveTables();

        /// <summary>The badge counts the tables open on this phone, the ids GetActiveTables sends, without asking the server.</summary>
        public Task GetActiveTablesCount()
        {
            var count = ModCommon.ActiveGameList.Count;
            ActiveTableCount = count > 0 ? count.ToString() : "";
            return Task.CompletedTask;
        }

        /// <summary>A tournament the player registered for waits among the watcher tables until its table opens.</summary>
        public void AddWatcherTourney(TournamentInfo Tourney)
        {
            if (WatcherItems.Any(w => w.Tournamentid == Tourney.Tournamentid.ToString()))
                return;
            WatcherItems.Add(new ActiveTableTabModel
            {
                IsTourney = true, IsWatcher = true, Tournamentid = Tourney.Tournamentid.ToString(), tableid = "", DisplayTournamentName = Tourney.TournamentName
            });
        }

        /// <summary>The tournament's table opened, or the player left it: its watcher row goes.</summary>
        public void CloseWatcherFromTable(string TourneyId)
        {
            foreach (var row in WatcherItems.Where(w => w.Tournamentid == TourneyId).ToList())
                WatcherItems.Remove(row);
        }

        /// <summary>A row the player closed leaves its list.</summary>
        public void RemoveWatcherTourney(ActiveTableTabModel Row)
        {
            Items.Remove(Row);
            WatcherItems.Remove(Row);
        }

        public ICommand RefreshCommand { get; }
        public ICommand FlowListRefreshCommand { get; }
        public ICommand ActiveTableRefreshCommand { get; }

        public GameLobbyViewModel()
        {
            RefreshCommand = new Command(() => Refresh(UpdateTournamentLobby));
            FlowListRefreshCommand = new Command(() => Refresh(UpdateGameLobby));
            ActiveTableRefreshCommand = new Command(() => Refresh(UpdateActiveTableLobby));
        }

        private void Refresh(Action update)
        {
            update?.Invoke();
            IsRefreshing = false;
        }

        private bool isBusy, isRefreshing, isBGFrameVisible, isFilterVisible, isMenuVisible, isIPhoneMenuVisible, isShowNoDataFoundIcon, isVisibleGestureAnimation;
        private string imageAllSource, imageTexasSource, imagePLOSource, imageFilterSource, password, activeTableCount;
        private ObservableCollection<ActiveTableTabModel> items = new ObservableCollection<ActiveTableTabModel>();

        public bool IsBusy { get => isBusy; set => SetProperty(ref isBusy, value); }
        public bool IsRefreshing { get => isRefreshing; set => SetProperty(ref isRefreshing, value); }
        public bool IsBGFrameVisible { get => isBGFrameVisible; set => SetProperty(ref isBGFrameVisible, value); }
        public bool IsFilterVisible { get => isFilterVisible; set => SetProperty(ref isFilterVisible, value); }
        public bool IsMenuVisible { get => isMenuVisible; set => SetProperty(ref isMenuVisible, value); }
        public bool IsIPhoneMenuVisible { get => isIPhoneMenuVisible; set => SetProperty(ref isIPhoneMenuVisible, value); }
        public bool IsShowNoDataFoundIcon { get => isShowNoDataFoundIcon; set => SetProperty(ref isShowNoDataFoundIcon, value); }
        public bool IsVisibleGestureAnimation { get => isVisibleGestureAnimation; set => SetProperty(ref isVisibleGestureAnimation, value); }
        public string ImageAllSource { get => imageAllSource; set => SetProperty(ref imageAllSource, value); }
        public string ImageTexasSource { get => imageTexasSource; set => SetProperty(ref imageTexasSource, value); }
        public string ImagePLOSource { get => imagePLOSource; set => SetProperty(ref imagePLOSource, value); }
        public string ImageFilterSource { get => imageFilterSource; set => SetProperty(ref imageFilterSource, value); }
        /// <summary>The password the player types for a protected table.</summary>
        public string Password { get => password; set => SetProperty(ref password, value); }
        /// <summary>The active tables tab's badge: the number of open tables, none when there are none.</summary>
        public string ActiveTableCount { get => activeTableCount; set => SetProperty(ref activeTableCount, value); }
        public ObservableCollection<ActiveTableTabModel> Items { get => items; set => SetProperty(ref items, value); }
        public ObservableCollection<ActiveTableTabModel> WatcherItems { get; } = new ObservableCollection<ActiveTableTabModel>();

        // The lobby's tabs; the hi-lo and five-card tabs have no view.
        public string ImageHILOSource { get; set; }
        public string Image5CardsSource { get; set; }
        public bool BtnAllSelected { get; set; }
        public bool BtnTexasSelected { get; set; }
        public bool BtnPLOSelected { get; set; }
        public bool BtnHiLoSelected { get; set; }
        public bool Btn5CardsSelected { get; set; }
        public bool BtnFilterSelected { get; set; }

        /// <summary>A row of the active tables page: a cash table (IsTable) or a tournament's (IsTourney); IsWatcher when the player has no seat there.</summary>
        public class ActiveTableTabModel : Table
        {
            public bool IsTable { get; set; }
            public bool IsTourney { get; set; }
            public bool IsWatcher { get; set; }
            public string Tournamentid { get; set; }
            public string DisplayTableName { get; set; }
            public string DisplayTournamentName { get; set; }
            public string ImageUrl { get; set; }
            public string LevelTime { get; set; }
            public string ShowStartDateTime { get; set; }
        }
    }
}
