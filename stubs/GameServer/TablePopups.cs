// The web calls of the table's popups: a hand's rounds, the hand replayer's list, a running tournament's figures,
// a player's career, complaints and the player's picture, answered from data.json's Hands, TourneyInfo, Careers,
// Tournaments and Players and from the request.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using static GameServer.Cashier;

namespace GameServer
{
    public class Hand
    {
        public int HandId { get; set; }
        /// <summary>The table's game id, as the table's hand history asks for it.</summary>
        public int GameId { get; set; }
        /// <summary>The game type (GameTypes), as the replayer's filter asks for it.</summary>
        public string GameType { get; set; }
        /// <summary>0 at a cash table.</summary>
        public int TournamentId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>The winner's e-mail.</summary>
        public string Winner { get; set; }
        public List<HandRound> Rounds { get; set; } = new List<HandRound>();

        public IEnumerable<string> Players => Rounds.SelectMany(r => r.Actions).Select(a => a.Email).Distinct(StringComparer.OrdinalIgnoreCase);
    }

    public class HandRound
    {
        /// <summary>PREFLOP, FLOP, TURN, RIVER or SHOWDOWN.</summary>
        public string GameStatus { get; set; }
        /// <summary>The board's cards (deck numbers split by spaces), "" before the flop, the winning hand at the showdown.</summary>
        public string ActionValues { get; set; }
        public string TransDate { get; set; }
        public List<HandAction> Actions { get; set; } = new List<HandAction>();
    }

    public class HandAction
    {
        public string Email { get; set; }
        public string PlayerPosition { get; set; }
        public string ActionType { get; set; }
        public double ActionAmount { get; set; }
        /// <summary>The player's chips after the action.</summary>
        public double PlayerCurrentCredit { get; set; }
    }

    public class TourneyClock
    {
        public string Limit { get; set; }
        public string MoveTime { get; set; }
        public string BonusTime { get; set; }
        /// <summary>The blinds of each level; Level is the index of the one being played.</summary>
        public List<string> Levels { get; set; } = new List<string>();
        public int Level { get; set; }
        public string PlacesPaid { get; set; }
    }

    public class Career
    {
        public int VPIP { get; set; }
        public int TotalHands { get; set; }
        public int TotalGames { get; set; }
        public int Winner { get; set; }
        public int Fish { get; set; }
    }

    public class Complaint
    {
        public string From { get; set; }
        public string About { get; set; }
        public List<string> Reasons { get; set; }
        public string Text { get; set; }
    }

    public class TablePopupRequest
    {
        public string NickName { get; set; }
        public long UserId { get; set; }
        public int HandId { get; set; }
        public int GameId { get; set; }
        public int TournamentId { get; set; }
        public string TourId { get; set; }
        public bool IsAbuseLang { get; set; }
        public bool IsCheating { get; set; }
        public bool IsDumping { get; set; }
        public string ComplaintText { get; set; }
        public string GameType { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        /// <summary>WON, LOST or ALL.</summary>
        public string HandType { get; set; }
        public string AvatarName { get; set; }
        /// <summary>A photo, base64.</summary>
        public string ProfileImage { get; set; }
    }

    public partial class Data
    {
        public List<Hand> Hands { get; set; } = new List<Hand>();
        /// <summary>The clock of each running tournament, by its id.</summary>
        public Dictionary<string, TourneyClock> TourneyInfo { get; set; } = new Dictionary<string, TourneyClock>();
        /// <summary>The players' careers by e-mail.</summary>
        public Dictionary<string, Career> Careers { get; set; } = new Dictionary<string, Career>(StringComparer.OrdinalIgnoreCase);
        /// <summary>The complaints the players have sent, oldest first.</summary>
        public List<Complaint> Complaints { get; set; } = new List<Complaint>();
        /// <summary>Each player's picture (an avatar's name or an uploaded photo's file) by e-mail.</summary>
        public Dictionary<string, string> Pictures { get; set; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    }

    public static class TablePopups
    {
        static readonly string[] Methods = { "GetHandDetailsData", "GetTourneyHandDetailsData", "GetHandHistoryData", "GetTourneyInfoData", "GetProfileDataOnTable", "SaveComplaint", "SavePlayerAvatar", "UploadProfileImage" };

        internal static string Day(DateTime date) => date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

        /// <summary>The hand's rounds, each with the pot after it (a win takes nothing in) and its actions by player; none for no hand.</summary>
        static string Details(Data data, Hand hand)
        {
            double pot = 0;
            return Json(new
            {
                ObjGamestatus = (hand?.Rounds ?? new List<HandRound>()).Select(r => new
                {
                    r.GameStatus,
                    r.ActionValues,
                    ActionAmount = pot += r.Actions.Where(a => a.ActionType != "WIN").Sum(a => a.ActionAmount),
                    r.TransDate,
                    GHH = r.Actions.Select(a => new
                    {
                        Userid = data.Player(a.Email)?.UserId.ToString(CultureInfo.InvariantCulture),
                        data.Player(a.Email)?.Nickname,
                        a.PlayerPosition,
                        a.PlayerCurrentCredit,
                        a.ActionType,
                        a.ActionAmount
                    })
                }).ToList()
            });
        }

        /// <summary>The player's hands of the game type (all when none) begun from FromDate to ToDate, won, lost or all, newest first.</summary>
        static string HandList(Data data, Player p, TablePopupRequest r)
        {
            var from = DateTime.Parse(r.FromDate, CultureInfo.InvariantCulture);
            var to = DateTime.Parse(r.ToDate, CultureInfo.InvariantCulture).AddDays(1);
            return Json(data.Hands
                .Where(h => p != null && h.Players.Contains(p.Email, StringComparer.OrdinalIgnoreCase))
                .Where(h => string.IsNullOrEmpty(r.GameType) || h.GameType == r.GameType)
                .Where(h => h.StartDate >= from && h.StartDate < to)
                .Select(h => (Hand: h, Won: string.Equals(h.Winner, p.Email, StringComparison.OrdinalIgnoreCase)))
                .Where(x => r.HandType == "ALL" || x.Won == (r.HandType == "WON"))
                .OrderByDescending(x => x.Hand.StartDate)
                .Select(x => new
                {
                    HandID = x.Hand.HandId,
                    StartDate = Day(x.Hand.StartDate),
                    EndDate = Day(x.Hand.EndDate),
                    GameTypeName = GameLobby.Name(data, x.Hand.GameType),
                    IsWon = x.Won,
                    Player1Name = data.Player(x.Hand.Winner)?.Nickname,
                    Player2Name = data.Player(x.Hand.Players.FirstOrDefault(e => !string.Equals(e, x.Hand.Winner, StringComparison.OrdinalIgnoreCase)))?.Nickname
                }));
        }

        /// <summary>A running tournament's figures: its clock, and its prize pool and stacks from its entries.</summary>
        static string TourneyFigures(Data data, string tourId)
        {
            var t = Tournaments.Find(data, tourId);
            if (t == null || t.Status != "Running" || !data.TourneyInfo.TryGetValue(tourId, out var clock))
                return "null";
            var prize = t.BuyIn == "FREEROLL" ? 0 : double.Parse(t.BuyIn.Split('-')[0], CultureInfo.InvariantCulture);
            var chips = t.Registrations.Select(e => e.Chips).DefaultIfEmpty(0).ToList();
            string Figure(double value) => value.ToString("0.##", CultureInfo.InvariantCulture);
            return Json(new
            {
                Gametype = GameLobby.Name(data, t.GameType),
                clock.Limit,
                clock.MoveTime,
                clock.BonusTime,
                CurrentLevel = clock.Levels[clock.Level],
                NextLevel = clock.Level + 1 < clock.Levels.Count ? clock.Levels[clock.Level + 1] : "-",
                CurrentPlacesPaid = clock.PlacesPaid,
                TotalPrize = Figure(prize * t.Registrations.Count),
                LargestStack = Figure(chips.Max()),
                AverageStack = Figure(Math.Round(chips.Average()))
            });
        }

        /// <summary>A complaint names the player and at least one thing the player did.</summary>
        static string SaveComplaint(Data data, Player p, TablePopupRequest r)
        {
            var about = data.Players.FirstOrDefault(x => x.UserId == r.UserId);
            var reasons = new[] { (r.IsAbuseLang, "Abusive language"), (r.IsCheating, "Cheating"), (r.IsDumping, "Chip dumping") }
                .Where(x => x.Item1).Select(x => x.Item2).ToList();
            if (p == null || about == null)
                return Status("This player cannot be reported.");
            if (reasons.Count == 0)
                return Status("Please tick what the player did.");
            data.Complaints.Add(new Complaint { From = p.Email, About = about.Email, Reasons = reasons, Text = r.ComplaintText ?? "" });
            return Status("Successfull");
        }

        /// <summary>The player's picture becomes the avatar chosen, or the photo uploaded (which must be a picture's bytes).</summary>
        static string SavePicture(Data data, Player p, string method, TablePopupRequest r)
        {
            if (p == null)
                return Status("Please log in again.");
            string picture;
            if (method == "SavePlayerAvatar")
                picture = r.AvatarName;
            else
            {
                try
                {
                    picture = Convert.FromBase64String(r.ProfileImage ?? "").Length > 0 ? $"profile_{p.UserId}.jpg" : null;
                }
                catch (FormatException)
                {
                    picture = null;
                }
            }
            if (string.IsNullOrEmpty(picture))
                return Status("Please choose a picture.");
            data.Pictures[p.Email] = picture;
            return Status("Successfull", picture);
        }

        /// <summary>The answer of a table popup's API method, or null when it is not one.</summary>
        public static string Api(Server server, string method, string body)
        {
            if (!Methods.Contains(method))
                return null;
            var data = server.Data;
            var r = JsonSerializer.Deserialize<TablePopupRequest>(body, Data.Json);
            var p = data.Player(r.NickName);
            switch (method)
            {
                case "GetHandDetailsData":
                    return Details(data, data.Hands.FirstOrDefault(h => h.HandId == r.HandId && h.GameId == r.GameId && h.TournamentId == 0));
                case "GetTourneyHandDetailsData":
                    return Details(data, data.Hands.FirstOrDefault(h => h.HandId == r.HandId && h.GameId == r.GameId && h.TournamentId == r.TournamentId));
                case "GetHandHistoryData":
                    return HandList(data, p, r);
                case "GetTourneyInfoData":
                    return TourneyFigures(data, r.TourId);
                case "GetProfileDataOnTable":
                    var player = data.Players.FirstOrDefault(x => x.UserId == r.UserId);
                    var career = player != null && data.Careers.TryGetValue(player.Email, out var c) ? c : new Career();
                    return Json(new
                    {
                        career.VPIP,
                        TotalHands = career.TotalHands.ToString(CultureInfo.InvariantCulture),
                        TotalGames = career.TotalGames.ToString(CultureInfo.InvariantCulture),
                        Winner = career.Winner.ToString(CultureInfo.InvariantCulture),
                        Fish = career.Fish.ToString(CultureInfo.InvariantCulture)
                    });
                case "SaveComplaint":
                    return SaveComplaint(data, p, r);
                default:
                    return SavePicture(data, p, method, r);
            }
        }
    }
}
