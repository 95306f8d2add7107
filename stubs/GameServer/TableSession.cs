// The table line protocol: one tab-separated command a line, each way. A phone watches a table, takes a seat from
// the waiting list through the buy-in form, plays, chats and leaves; the table tells every watcher its figures, its
// seats and each move. A plain stand-in, not a poker engine: the other players check, and the chip leader of those
// still in takes the hand.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace GameServer
{
    public partial class Data
    {
        /// <summary>The cash tables' games (by Tables' TableId); a tournament's tables are made from its entries.</summary>
        public List<TableGame> TableGames { get; set; } = new List<TableGame>();
    }

    public class TableGame
    {
        public string TableId { get; set; }
        public int GameId { get; set; }
        /// <summary>R real money, P play money, T a tournament's chips.</summary>
        public string MoneyType { get; set; }
        public string StakeType { get; set; }
        public double MinBuyIn { get; set; }
        public double MaxBuyIn { get; set; }
        public string Rake { get; set; }
        public string RakeCap { get; set; }
        public List<TableSeat> Seats { get; set; } = new List<TableSeat>();

        [JsonIgnore] public Table Table;
        [JsonIgnore] public Tournament Tournament;
        [JsonIgnore] public List<TableSession> Watchers = new List<TableSession>();
        /// <summary>Seats held for a player of the waiting list while the buy-in form is open.</summary>
        [JsonIgnore] public Dictionary<int, string> Reserved = new Dictionary<int, string>();
        /// <summary>The seconds a held seat waits for its buy-in (the form's countdown); then it is free again.</summary>
        [JsonIgnore] public int BuyInSeconds = 30;
        /// <summary>The players' answers to a deal: true accepted.</summary>
        [JsonIgnore] public Dictionary<string, bool> DealAnswers = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
        [JsonIgnore] public Hand Hand;
        [JsonIgnore] public int Dealer, Turn;

        public TableSeat Seat(string email) => Seats.FirstOrDefault(s => string.Equals(s.Email, email, StringComparison.OrdinalIgnoreCase));
    }

    public class TableSeat
    {
        public int Seat { get; set; }
        public string Email { get; set; }
        public double Credit { get; set; }
        /// <summary>PLAYING or SITOUT.</summary>
        public string State { get; set; } = "PLAYING";
        [JsonIgnore] public bool AutoMuck, AutoPostBlind;
        [JsonIgnore] public int Rebuys;
    }

    public class TableSession : LineSession
    {
        public Player Player { get; private set; }
        public TableGame Game { get; private set; }

        public TableSession(Server server, TcpClient client) : base(server, client, "table")
        {
        }

        protected override void Closed() => Game?.Watchers.Remove(this);

        void Broadcast(params string[] fields) => Game.Watchers.ToList().ForEach(w => w.Send(fields));

        TableSeat Mine => Game?.Seat(Player?.Email);

        protected override void Handle(string[] v)
        {
            string Arg(int i) => i < v.Length ? v[i] : "";
            if (v[0] == "WATCHTABLE")
            {
                Watch(Arg(1), Arg(2));
                return;
            }
            if (Game == null)
            {
                server.Log("table: no table watched for " + v[0]);
                return;
            }
            var seat = Mine;
            switch (v[0])
            {
                case "JOINWAIT":
                    var free = Enumerable.Range(1, Game.Table.MaxPlayers).FirstOrDefault(n => Game.Seats.All(s => s.Seat != n) && !Game.Reserved.ContainsKey(n));
                    if (seat == null && free > 0 && !Game.Reserved.ContainsValue(Player.Email))
                    {
                        Game.Reserved[free] = Player.Email;
                        Send("ASKCREDIT", free.ToString(CultureInfo.InvariantCulture), N(Game.BuyInSeconds));
                        FreeUnpaidSeat(Game, free, Player.Email);
                    }
                    break;
                case "UNJOINWAIT":
                case "UNRESERVE":
                    foreach (var held in Game.Reserved.Where(r => r.Value == Player.Email).ToList())
                        Game.Reserved.Remove(held.Key);
                    break;
                case "LOGIN":
                    SitDown(int.Parse(Arg(2), CultureInfo.InvariantCulture), double.Parse(Arg(5), CultureInfo.InvariantCulture));
                    break;
                case "AUTOPOSTBLINDON":
                    if (seat != null)
                        seat.AutoPostBlind = true;
                    break;
                case "AUTOMUCK":
                    if (seat != null)
                        seat.AutoMuck = Arg(2) == "True" || Arg(2) == "true";
                    break;
                case "RELOADCREDIT":
                    var amount = double.Parse(Arg(2), CultureInfo.InvariantCulture);
                    if (seat != null && Game.MoneyType != "T" && Pay(amount))
                    {
                        seat.Credit += amount;
                        Broadcast("CREDIT", N(seat.Seat), N(seat.Credit));
                    }
                    break;
                case "BACK":
                    if (seat != null)
                    {
                        seat.State = "PLAYING";
                        BroadcastSeat(seat);
                        StartHand();
                    }
                    break;
                case "SITOUT":
                case "CHANGESEAT":
                    if (seat != null)
                    {
                        seat.State = "SITOUT";
                        BroadcastSeat(seat);
                    }
                    break;
                case "POSTBIGBLIND":
                case "POSTSMALLBLIND":
                    var blind = Math.Min(double.Parse(Arg(2), CultureInfo.InvariantCulture), seat?.Credit ?? 0);
                    if (seat != null && blind > 0)
                    {
                        seat.Credit -= blind;
                        Broadcast("CREDIT", N(seat.Seat), N(seat.Credit));
                        Broadcast("ACTION", N(seat.Seat), v[0] == "POSTBIGBLIND" ? "POSTBB" : "POSTSB", N(blind));
                    }
                    break;
                case "CHECK":
                case "FOLD":
                    if (seat != null && Game.Hand != null && Game.Turn == seat.Seat)
                        Act(seat, v[0]);
                    break;
                case "EMOJI":
                    Broadcast("EMOJI", Arg(2), Arg(3));
                    break;
                case "CHAT":
                    Broadcast("CHAT", Player.Nickname, Arg(2));
                    break;
                case "GEOLOCAITON":
                    // The phone's position: nothing at this table reads it.
                    break;
                case "REBUY":
                case "REBUYOK":
                    if (seat != null && Game.Tournament != null)
                        AddChips(seat, int.Parse(Arg(2), CultureInfo.InvariantCulture));
                    break;
                case "ADDONCHIPS":
                    if (seat != null && Game.Tournament != null)
                        AddChips(seat, 1);
                    break;
                case "ICMACCEPT":
                case "ICMDECLINED":
                case "ICM":
                    Game.DealAnswers[Player.Email] = Arg(1) == "true";
                    break;
                case "LOGGEDOUTPLAYER":
                    Leave();
                    break;
                default:
                    server.Log("table: no answer for " + v[0]);
                    break;
            }
        }

        /// <summary>The table's figures and seats; a tournament's player takes the seat the tournament gave.</summary>
        void Watch(string tableId, string email)
        {
            Player = server.Data.Player(email);
            Game = Find(tableId);
            if (Player == null || Game == null)
            {
                server.Log("table: no table " + tableId + " for " + email);
                return;
            }
            Game.Watchers.Add(this);
            var t = Game.Table;
            var blinds = t.Blinds.Split('/');
            Send("TABLEINFO", t.TableId, t.TableName, N(Game.GameId), Game.MoneyType, Game.StakeType, blinds[0], blinds[1], N(Game.MinBuyIn), N(Game.MaxBuyIn),
                Game.Rake, Game.RakeCap, GameLobby.Name(server.Data, t.GameType),
                Game.Tournament?.Tournamentid.ToString(CultureInfo.InvariantCulture) ?? "");
            foreach (var seat in Game.Seats)
                Send(SeatLine(seat));
            var entry = Game.Tournament == null ? null : Tournaments.Entry(Game.Tournament, Player);
            if (entry?.TableId == tableId && Mine == null)
            {
                var seat = new TableSeat { Seat = Enumerable.Range(1, t.MaxPlayers).First(n => Game.Seats.All(s => s.Seat != n)), Email = Player.Email, Credit = entry.Chips };
                Game.Seats.Add(seat);
                BroadcastSeat(seat);
                StartHand();
            }
        }

        /// <summary>A cash table of TableGames, or a running tournament's table of its entries.</summary>
        TableGame Find(string tableId)
        {
            var data = server.Data;
            var game = data.TableGames.FirstOrDefault(g => g.TableId == tableId);
            if (game != null)
            {
                game.Table = game.Table ?? data.Tables.FirstOrDefault(t => t.TableId == tableId);
                return game.Table == null ? null : game;
            }
            var tournament = data.Tournaments.FirstOrDefault(x => x.Status == "Running" && x.Registrations.Any(r => r.TableId == tableId));
            if (tournament == null)
                return null;
            var clock = data.TourneyInfo[tournament.Tournamentid.ToString(CultureInfo.InvariantCulture)];
            game = new TableGame
            {
                // The stake is the initials of the clock's limit: No Limit NL, Pot Limit PL.
                TableId = tableId, GameId = tournament.GameId, MoneyType = "T", StakeType = string.Concat(clock.Limit.Split(' ').Select(w => w[0])), Rake = "0", RakeCap = "0", Tournament = tournament,
                Table = new Table { TableId = tableId, TableName = tournament.TournamentName, GameType = tournament.GameType, Blinds = clock.Levels[clock.Level], MaxPlayers = tournament.MaxPlayers }
            };
            data.TableGames.Add(game);
            return game;
        }

        string[] SeatLine(TableSeat seat)
        {
            var p = server.Data.Player(seat.Email);
            return new[] { "SEAT", N(seat.Seat), N(p.UserId), p.Nickname, p.Email, N(seat.Credit), seat.State };
        }

        void BroadcastSeat(TableSeat seat) => Broadcast(SeatLine(seat));

        /// <summary>Takes the chips from the player's balance of the table's money; false when it is short.</summary>
        bool Pay(double amount)
        {
            if (Game.MoneyType == "P" ? Player.PlayChips < amount : Player.Chips < amount)
                return false;
            if (Game.MoneyType == "P")
                Player.PlayChips -= amount;
            else
                Player.Chips -= amount;
            return true;
        }

        /// <summary>A seat still held for the player once the buy-in's seconds have passed is free again.</summary>
        void FreeUnpaidSeat(TableGame game, int number, string email) => Task.Delay(TimeSpan.FromSeconds(game.BuyInSeconds)).ContinueWith(_ =>
        {
            lock (server.Gate)
                if (game.Reserved.TryGetValue(number, out var holder) && holder == email && game.Reserved.Remove(number))
                    game.Watchers.ToList().ForEach(w => w.Send("EMPTYSEAT", N(number)));
        });

        /// <summary>The buy-in of the seat the waiting list held, within the table's limits and the player's balance.</summary>
        void SitDown(int number, double buyIn)
        {
            if (Mine != null || Game.Seats.Any(s => s.Seat == number) || (Game.Reserved.TryGetValue(number, out var holder) && holder != Player.Email))
                return;
            if (buyIn < Game.MinBuyIn || buyIn > Game.MaxBuyIn || !Pay(buyIn))
            {
                server.Log("table: buy-in refused for " + Player.Email);
                return;
            }
            Game.Reserved.Remove(number);
            var seat = new TableSeat { Seat = number, Email = Player.Email, Credit = buyIn };
            Game.Seats.Add(seat);
            BroadcastSeat(seat);
            StartHand();
        }

        /// <summary>A cash player's chips go back to the balance; the seat is freed.</summary>
        void Leave()
        {
            var seat = Mine;
            if (seat != null && Game.Tournament == null)
            {
                if (Game.MoneyType == "P")
                    Player.PlayChips += seat.Credit;
                else
                    Player.Chips += seat.Credit;
                Game.Seats.Remove(seat);
                if (Game.Turn == seat.Seat)
                    Game.Hand = null;
                Broadcast("EMPTYSEAT", N(seat.Seat));
            }
            Game.Watchers.Remove(this);
        }

        /// <summary>Rebuys (or an add-on) at the tournament's buy-in for its starting chips each.</summary>
        void AddChips(TableSeat seat, int times)
        {
            var t = Game.Tournament;
            if (!Pay(t.Fee * times))
            {
                server.Log("table: no chips for a rebuy of " + Player.Email);
                return;
            }
            seat.Credit += t.StartingChips * times;
            seat.Rebuys += times;
            var entry = Tournaments.Entry(t, Player);
            if (entry != null)
                entry.Chips = seat.Credit;
            Broadcast("CREDIT", N(seat.Seat), N(seat.Credit));
        }

        /// <summary>
        /// A hand starts when a player sits down or comes back with another in the game: the dealer moves on, the
        /// phone's player gets two cards, the others check, and it is that player's turn with nothing to call.
        /// </summary>
        void StartHand()
        {
            var playing = Game.Seats.Where(s => s.State == "PLAYING").OrderBy(s => s.Seat).ToList();
            var turn = playing.FirstOrDefault(s => Game.Watchers.Any(w => w.Player == server.Data.Player(s.Email)));
            if (Game.Hand != null || playing.Count < 2 || turn == null)
                return;
            var data = server.Data;
            Game.Hand = new Hand
            {
                HandId = data.Hands.Select(h => h.HandId).DefaultIfEmpty(9000).Max() + 1, GameId = Game.GameId, GameType = Game.Table.GameType,
                TournamentId = (int)(Game.Tournament?.Tournamentid ?? 0), StartDate = DateTime.Now
            };
            Game.Hand.Rounds.Add(new HandRound { GameStatus = "PREFLOP", ActionValues = "", TransDate = TablePopups.Day(DateTime.Now) });
            Game.Dealer = (playing.FirstOrDefault(s => s.Seat > Game.Dealer) ?? playing[0]).Seat;
            Broadcast("NEWHAND", N(Game.Hand.HandId));
            Broadcast("DEALER", N(Game.Dealer));
            var deck = Deck(Game.Hand.HandId);
            foreach (var watcher in Game.Watchers.Where(w => Game.Seat(w.Player?.Email)?.State == "PLAYING").ToList())
            {
                int at = playing.FindIndex(s => string.Equals(s.Email, watcher.Player.Email, StringComparison.OrdinalIgnoreCase));
                watcher.Send("HOLECARDS", N(deck[5 + 2 * at]), N(deck[6 + 2 * at]));
            }
            foreach (var other in playing.Where(s => s != turn))
                Record(other, "CHECK");
            Game.Turn = turn.Seat;
            Broadcast("TURN", N(turn.Seat), "0");
        }

        /// <summary>The player's check shows the board; a fold leaves it to the others. The chip leader of those still in wins.</summary>
        void Act(TableSeat seat, string move)
        {
            Record(seat, move);
            var hand = Game.Hand;
            var deck = Deck(hand.HandId);
            var board = string.Join(" ", deck.Take(5));
            var winner = Game.Seats.Where(s => s.State == "PLAYING" && (move == "CHECK" || s != seat)).OrderByDescending(s => s.Credit).First();
            hand.Rounds.Add(new HandRound { GameStatus = "SHOWDOWN", ActionValues = board, TransDate = TablePopups.Day(DateTime.Now) });
            hand.Winner = winner.Email;
            hand.EndDate = DateTime.Now;
            server.Data.Hands.Add(hand);
            Game.Hand = null;
            Game.Turn = 0;
            Broadcast(new[] { "BOARD" }.Concat(deck.Take(5).Select(c => N(c))).ToArray());
            Broadcast("WINNER", N(winner.Seat), board);
        }

        void Record(TableSeat seat, string move)
        {
            Game.Hand.Rounds[0].Actions.Add(new HandAction { Email = seat.Email, PlayerPosition = seat.Seat == Game.Dealer ? "D" : "", ActionType = move, PlayerCurrentCredit = seat.Credit });
            Broadcast("ACTION", N(seat.Seat), move, "0");
        }

        /// <summary>The hand's deck: the board is its first five cards, the players' cards follow.</summary>
        static int[] Deck(int handId)
        {
            var random = new Random(handId);
            return Enumerable.Range(0, 52).OrderBy(_ => random.Next()).ToArray();
        }

        /// <summary>
        /// The console's table lines: start TOURNAMENTID (its online players' tables open: MTOURNAMENTSTARTED),
        /// closetable TABLEID (the table's connections end), rebuy TABLEID and addon TABLEID (the tournament's offer
        /// to the table's players), deal TOURNAMENTID (a chip-chop deal of the prize to its players).
        /// </summary>
        public static string Command(Server server, string verb, string arg)
        {
            var data = server.Data;
            var sessions = data.TableGames.SelectMany(g => g.Watchers).ToList();
            switch (verb)
            {
                case "start":
                    var started = Tournaments.Find(data, arg);
                    var told = 0;
                    foreach (var entry in started?.Status == "Running" ? started.Registrations : new List<Registration>())
                        foreach (var lobby in server.SessionsOf(entry.Email))
                        {
                            lobby.Send("MTOURNAMENTSTARTED", arg, entry.TableId, started.TournamentName, started.GameType);
                            told++;
                        }
                    return $"started at {told} session(s)";
                case "closetable":
                    var closed = sessions.Where(s => s.Game.TableId == arg).ToList();
                    closed.ForEach(s => s.Close());
                    return $"closed {closed.Count} connection(s)";
                case "rebuy":
                case "addon":
                    var to = sessions.Where(s => s.Game.Tournament != null && s.Game.TableId == arg && s.Mine != null).ToList();
                    foreach (var s in to)
                    {
                        var t = s.Game.Tournament;
                        if (verb == "rebuy")
                            s.Send("REBUY", "30", N(s.Player.Chips), N(t.Fee), N(t.StartingChips), N(s.Mine.Rebuys), "N");
                        else
                            s.Send("ADDON", "30", N(t.StartingChips), N(t.Fee));
                    }
                    return $"offered to {to.Count} session(s)";
                case "deal":
                    var tournament = Tournaments.Find(data, arg);
                    if (tournament == null)
                        return "no tournament " + arg;
                    var pool = tournament.Registrations.Sum(r => r.Paid);
                    var chips = tournament.Registrations.Sum(r => r.Chips);
                    var deal = string.Join("|", tournament.Registrations.OrderByDescending(r => r.Chips)
                        .Select((r, i) => $"{i + 1}]{r.Email}-{N(Math.Round(pool * r.Chips / chips))}"));
                    var players = sessions.Where(s => s.Game.Tournament == tournament).ToList();
                    players.ForEach(s => s.Send("DEAL", deal, "30", "10"));
                    return $"deal offered to {players.Count} session(s)";
                default:
                    return "unknown command " + verb;
            }
        }
    }
}
