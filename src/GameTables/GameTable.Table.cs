/*
 * A poker table page holding ten seat views, five board cards, the player's action layers and its
 * popups. The constructor fills the seat and board arrays (seat n at index n-1) and creates the
 * table's view model, which also serves as objTable. It sends every popup's command to
 * All_PopupCommand, then subscribes to the view model's table commands and connects. Each server
 * line arrives as a CmdEventArgs, moves to the UI thread, and is sent by command name to the
 * seats, board, hole cards, credit popup, tournament views or chat. Dispose unsubscribes before
 * closing the socket.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.GameTables;
using WelmeRa.Views.CocossharpGameTable.POPUPPAGES;
using WelmeRa.Views.CommanPages;
using WelmeRa.Views.GameTables.SubViews;

namespace WelmeRa.Views.GameTables
{
    /// <summary>
    /// A game table: its seats, board and the player's controls, its popups, and its own connection to the game
    /// server, whose lines it hands to the page's methods.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameTable
    {
        /// <summary>
        /// Holds the table connection and its state, such as MySeatNo, MoneyType and BigBlind,
        /// which the commands read.
        /// </summary>
        public GameTablesViewModel objGameTablesViewModel;
        /// <summary>The table as it was opened; its figures come with the server's TABLEINFO.</summary>
        Models.Table objTable;
        public bool IsTourney;
        /// <summary>
        /// IsRITTable comes from the table data and is passed to the settings popup.
        /// </summary>
        bool IsRITTable, CreditPopupManually;
        string ShowMuckOtherUserName = "";

        AskCreditData ObjCreditData = new AskCreditData();
        CreditForm ObjTableCreditForm;
        TableExitPopup ObjTableExitPopup = new TableExitPopup();
        GameTableInfoPopup ObjgameTableInfoPopup = new GameTableInfoPopup();
        TourneyInfo ObjTourneyInfo = new TourneyInfo();
        PlayerHandHistory ObjPlayerHandHistory = new PlayerHandHistory();
        ProfileWebView ObjWebView;
        GameTableSettingPopup ObjTableSettingPopup;
        GameChatBox ObjChatBox;
        PlayerRealtimeResult ObjplayerRealtimeResult = new PlayerRealtimeResult();
        RunningTourneyInfo ObjrunningTourneyInfo = new RunningTourneyInfo();

        /// <summary>
        /// Gains one row per NEWHAND, but only while the player is seated.
        /// </summary>
        ObservableCollection<HandPlayed> tablePlayerHandList = new ObservableCollection<HandPlayed>();
        List<string> tableWatcherList = new List<string>();
        /// <summary>
        /// Seat n starts at (0, 30 × (n − 1)); seat 4, for example, gets (0, 90).
        /// </summary>
        Dictionary<int, Point> PlayerDealerCoordinate = new Dictionary<int, Point>();
        /// <summary>The layers the table draws the player's moves and pre-moves with; the moves are the action buttons.</summary>
        GameTableLayer objBaseGameTableAction, objBaseGameTablePrePlayeAction;

        public GameTable(Models.Table TableData, bool IsTourney)
        {
            InitializeComponent();
            // The order must match seat numbers: Seats[n-1] is seat n, and GetPlayerComponent and
            // the SEAT and EMPTYSEAT cases index it that way.
            Seats = new[] { Player1, Player2, Player3, Player4, Player5, Player6, Player7, Player8, Player9, Player10 };
            Board = new[] { TableCard1, TableCard2, TableCard3, TableCard4, TableCard5 };
            this.IsTourney = IsTourney;
            IsRITTable = TableData.IsRITTable;
            // objTable and objGameTablesViewModel are the same object, so limits the view model
            // receives later, such as Min_Limit in ASKCREDIT, are read through objTable.
            objTable = objGameTablesViewModel = new GameTablesViewModel { tableid = TableData.tableid, TableName = TableData.TableName, GameType = TableData.GameType, TourneyID = TableData.TourneyID };
            Title = TableData.TableName;
            ObjTableSettingPopup = new GameTableSettingPopup(IsRITTable, IsTourney);
            // The settings popup's buttons share one handler with the action control's buttons.
            ObjTableSettingPopup.OnButtonClickEvent += ActionControl_OnButtonClickEvent;
            ObjChatBox = new GameChatBox(objGameTablesViewModel);
            objBaseGameTableAction = PlayerActionButton;
            PlayerActionButton.TableId = TableData.tableid;
            // Every popup command reaches All_PopupCommand with the page as sender and no event
            // args.
            PlayerActionButton.PopupCommand += (obj) => All_PopupCommand(this, null, obj);
            ObjTableExitPopup.PopupCommand += (obj) => All_PopupCommand(this, null, obj);
            ObjCloseGameTableView.PopupCommand += (obj) => All_PopupCommand(this, null, obj);
            ObjTourneyAddOnRebuyView.PopupCommand += (obj) => All_PopupCommand(this, null, obj);
            ObjTourneyDealDetailsView.PopupCommand += (obj) => All_PopupCommand(this, null, obj);
            ActionControl.OnButtonClickEvent += ActionControl_OnButtonClickEvent;
            PlayerMenuControl.OnClicked += PlayerMenuControl_OnClicked;
            foreach (var seat in Seats)
            {
                seat.OnClicked += OnSeatClicked;
                // Seat numbers index PlayerDealerCoordinate, so each seat's SeatNo must be unique.
                PlayerDealerCoordinate[seat.SeatNo] = new Point(0, 30 * (seat.SeatNo - 1));
            }
            OnTap(imgSlider, SliderOpenClose);
            OnTap(ImgChat, OnChatPopupClick);
            OnTap(ImgClose, OnCloseClicked);
            ChangeTableTheme();
            // The handler is attached before ConnectToTable, so no line the connection raises
            // first is missed.
            objGameTablesViewModel.UpdateGameTableAllCommands += OnTableCommand;
            objGameTablesViewModel.ConnectToTable();
        }

        static void OnTap(View view, Action action)
        {
            var tap = new TapGestureRecognizer();
            // The sender and event args are ignored, and only the given action runs.
            tap.Tapped += (s, e) => action();
            view.GestureRecognizers.Add(tap);
        }

        /// <summary>The ten seats and the five board cards, filled once after InitializeComponent.</summary>
        readonly GameTablePlayer[] Seats;
        readonly TableCard[] Board;

        /// <summary>
        /// SeatNo runs from 1 to 10. Zero, which commands use for the whole table, or anything
        /// above 10 throws IndexOutOfRangeException.
        /// </summary>
        PlayerModel GetPlayerComponent(int SeatNo) => Seats[SeatNo - 1].OBJPlayerModel;

        GameTablePlayer GetPlayerView(int SeatNo) => Seats[SeatNo - 1];

        /// <summary>
        /// Only visible seats count as occupied. The list is rebuilt on each read.
        /// </summary>
        IEnumerable<PlayerModel> tablePlayerList => Seats.Where(s => s.IsVisible).Select(s => s.OBJPlayerModel).ToList();

        /// <summary>The table's skin, as the player's theme settings name it.</summary>
        public void ChangeTableTheme()
        {
            TableBackground.Source = SettingsImplementationChanges.TABLENAME;
        }

        /// <summary>The player sat out (true), or came back (false); a player who stood up keeps the sit-back panel.</summary>
        void ONBackStateChanged(bool IsSitout)
        {
            // Coming back always restores the standard panel. Sitting out shows the sit-out panel
            // unless the sit-back panel is already up.
            ActionControl.IsPlayerSitout = IsSitout;
            if (!IsSitout)
                ActionControl.ControlPNLType = GameActionPanel.STANDARDPANEL;
            else if (ActionControl.ControlPNLType != GameActionPanel.SITBACKPANEL)
                ActionControl.ControlPNLType = GameActionPanel.IAMSITOUTPANEL;
        }

        /// <summary>The bet bar is the row of the player's moves here.</summary>
        void ShowHideBetBar(bool IsShow)
        {
            PlayerActionButton.IsVisible = IsShow;
        }

        void ShowBottomMenuAnimation(bool IsShow)
        {
            slideUp.IsVisible = IsShow;
        }

        /// <summary>A tournament player's readiness for a deal.</summary>
        void SendTourenySettingsCommand()
        {
            // Sends "ICM\ttrue\n" or "ICM\tfalse\n". When there is no socket or no command,
            // nothing is sent.
            objGameTablesViewModel.objAsyncSocketClient?.SendCommand?.Execute($"ICM\t{slideUp.IsReadyToDeal.ToString().ToLowerInvariant()}\n");
        }

        /// <summary>A seat's player: the own profile with its emojis, or the other player's with the note on them.</summary>
        void OnSeatClicked(GameTablePlayer seat)
        {
            var player = seat.OBJPlayerModel;
            // The own seat is found by comparing against the seat number the view model holds for
            // this player.
            if (seat.SeatNo == objGameTablesViewModel.MySeatNo)
            {
                // The emoji field carries the seat number as text, for example "3".
                var own = new ShowOwnProfileData { PlayerName = player.PlayerName, PlayerID = (long)player.PlayerId, objEmoji = seat.SeatNo.ToString(), IsPageOpen = true };
                own.PopupCommand += (obj) => All_PopupCommand(this, null, obj);
                PopupNavigation.Instance.PushAsync(own);
            }
            else
            {
                var other = new ShowOtherProfileData { PlayerName = player.PlayerName, PlayerID = (long)player.PlayerId, SeatNo = seat.SeatNo, objEmoji = seat.SeatNo.ToString(), IsPageOpen = true };
                other.PopupCommand += (obj) => All_PopupCommand(this, null, obj);
                PopupNavigation.Instance.PushAsync(other);
            }
        }

        /// <summary>A line of the game server, on the UI thread: each goes to the method of the page that shows it.</summary>
        void OnTableCommand(CmdEventArgs e) => Device.BeginInvokeOnMainThread(() =>
        {
            try
            {
                // Seat() just parses v[1]. HOLECARDS uses it as a card number and NEWHAND as a
                // hand number.
                var v = e.Values;
                int Seat() => Convert.ToInt32(v[1]);
                switch (e.Command)
                {
                    case "TABLEINFO":
                        Title = objGameTablesViewModel.TableName;
                        break;
                    case "SEAT":
                        // The seat receives all fields. For the player's own seat, v[6] equal to
                        // "SITOUT" also switches the action panel.
                        Seats[Seat() - 1].Sit(v);
                        if (Seat() == objGameTablesViewModel.MySeatNo)
                            ONBackStateChanged(v[6] == "SITOUT");
                        break;
                    case "EMPTYSEAT":
                        Seats[Seat() - 1].Leave();
                        break;
                    case "CREDIT":
                        // The invariant culture reads "1500.75" as 1500.75 whatever the device's
                        // locale.
                        OnSetPlayerCreditAction(Seat(), double.Parse(v[2], CultureInfo.InvariantCulture));
                        break;
                    case "DEALER":
                        SetDealerChip(Seat());
                        break;
                    case "NEWHAND":
                        // A new hand blanks the board and every seat's last action before any card
                        // arrives.
                        foreach (var card in Board)
                            card.SetCardValue(GameTableCard.BLANKIMAGE);
                        foreach (var seat in Seats)
                            seat.OBJPlayerModel.LastAction = "";
                        if (objGameTablesViewModel.MySeatNo > 0)
                            tablePlayerHandList.Add(new HandPlayed { HandNumber = Seat(), PlayerName = GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerName });
                        break;
                    case "HOLECARDS":
                        // v[1] and v[2] are deck numbers that GetDeckCard turns into card images.
                        ObjPlayerCards.SetCards(ModCommon.GetDeckCard(Seat()), ModCommon.GetDeckCard(Convert.ToInt32(v[2])));
                        break;
                    case "BOARD":
                        // Field i goes to Board[i-1], so a flop of three values fills the first
                        // three cards. More than five values throws, and the catch logs it.
                        for (int i = 1; i < v.Length; i++)
                            Board[i - 1].SetCardValue(ModCommon.GetDeckCard(Convert.ToInt32(v[i])));
                        break;
                    case "TURN":
                        // Controls show only when the turn is this player's; v[2] goes on to the
                        // action layer.
                        if (Seat() == objGameTablesViewModel.MySeatNo)
                            objBaseGameTableAction.NotifyPlayerControl(Seat(), "SHOWCONTROL", v[2]);
                        break;
                    case "ACTION":
                        GetPlayerComponent(Seat()).LastAction = v[2];
                        PlayGameTableSound(v[2]);
                        // Only the player's own fold blanks the hole cards shown.
                        if (v[2] == "FOLD" && Seat() == objGameTablesViewModel.MySeatNo)
                            ObjPlayerCards.SetCards(GameTableCard.BLANKIMAGE, GameTableCard.BLANKIMAGE);
                        break;
                    case "WINNER":
                        GetPlayerComponent(Seat()).LastAction = "WINNER";
                        SetWinningCards(v);
                        ObjPlayerCards.SetCards(GameTableCard.BLANKIMAGE, GameTableCard.BLANKIMAGE);
                        break;
                    case "ASKCREDIT":
                        // The credit offered is real chips when MoneyType is "R", otherwise play
                        // chips. The limits are parsed with the invariant culture from the table's
                        // figures.
                        OpenCreditPopup(new AskCreditData
                        {
                            Min_Limit = Convert.ToDouble(objTable.Min_Limit, CultureInfo.InvariantCulture),
                            Max_Limit = Convert.ToDouble(objTable.Max_Limit, CultureInfo.InvariantCulture),
                            Credit = objGameTablesViewModel.MoneyType == "R" ? App.objMainUserViewModel.PlayerChip : App.objMainUserViewModel.PlayerPlayChip,
                            SeatNo = Seat(),
                            BigBlind = objGameTablesViewModel.BigBlind
                        }, true, Convert.ToInt32(v[2]));
                        break;
                    case "REBUY":
                        ObjTourneyAddOnRebuyView.IsVisible = true;
                        // The value "Y" in v[6] turns the rebuy off in the view.
                        ObjTourneyAddOnRebuyView.LoadTourneyAddonRebuyInfo(new TournamentRebuyAddOnData { HeaderText = "Rebuy", TotalTime = v[1], EligibleBalance = v[2], RubuyCost = v[3], ChipsToAdded = v[4], TotalRebuys = v[5], IsDeactivateRebuy = v[6] == "Y" });
                        break;
                    case "ADDON":
                        ObjTourneyAddOnRebuyView.IsVisible = true;
                        ObjTourneyAddOnRebuyView.LoadTourneyAddonRebuyInfo(new TournamentRebuyAddOnData { HeaderText = "Add on", TotalTime = v[1], AddOnChips = v[2], AddOnAmount = v[3] });
                        break;
                    case "DEAL":
                        ObjTourneyDealDetailsView.IsVisible = true;
                        ObjTourneyDealDetailsView.LoadTourneyDealInfo(v[1], Convert.ToInt32(v[2]), Convert.ToInt32(v[3]));
                        break;
                    case "CHAT":
                        ObjChatBox.AddMessage(v[1], v[2]);
                        break;
                    case "EMOJI":
                        GetPlayerComponent(Seat()).LastAction = v[2];
                        break;
                    case "CLEARTABLE":
                        foreach (var seat in Seats)
                            seat.Leave();
                        OnReloadTable();
                        break;
                    case "NETWORKCOUNT":
                        // A count in v[0] above zero shows the no-internet view, and zero hides
                        // it.
                        ShowNoInternetView(Convert.ToInt32(v[0]) > 0);
                        break;
                }
            }
            catch (Exception ex)
            {
                // A bad field, from a failed parse or a short array, drops only this line and logs
                // the command name. Later lines are still handled.
                ModCommon.TraceLog("Error GameTable-OnTableCommand " + e.Command + " " + ex.Message);
            }
        });

        public void Dispose()
        {
            // The page unsubscribes first, so lines arriving while the socket closes no longer
            // reach it.
            objGameTablesViewModel.UpdateGameTableAllCommands -= OnTableCommand;
            objGameTablesViewModel.CloseSocketConnection();
            ObjTableSettingPopup.Dispose();
            ObjTableExitPopup.Dispose();
            ObjgameTableInfoPopup.Dispose();
            ObjTourneyInfo.Dispose();
        }
    }
}
