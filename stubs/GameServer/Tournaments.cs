// Tournaments: the lobby socket's REGISTERPLAYER and UNREGISTERPLAYER, and the tournament pages' web calls,
// answered from data.json's Tournaments and TournamentTickets and the request.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
    public class Tournament
    {
        public long Tournamentid { get; set; }
        public string TournamentName { get; set; }
        public string GameType { get; set; }
        /// <summary>The game id and the seats of its tables.</summary>
        public int GameId { get; set; }
        public int MaxPlayers { get; set; }
        /// <summary>Registering, Running or Finished.</summary>
        public string Status { get; set; }
        public string StartTime { get; set; }
        /// <summary>FREEROLL, or buy-in and fee as "100-10".</summary>
        public string BuyIn { get; set; }
        public string IsFreeRoll { get; set; }
        public double TourneyChips { get; set; }
        public double VipPoints { get; set; }
        public string AcceptTicket { get; set; }
        public string GenericTicket { get; set; }
        public string SpecificTicket { get; set; }
        public bool IsAllowRegWithTournyChip { get; set; }
        public bool IsAllowRegWithVIPPoints { get; set; }
        public double StartingChips { get; set; }
        public bool IsBounty { get; set; }
        public string EventType { get; set; }
        public string BountyAmount { get; set; }
        public string AddOnBounty { get; set; }
        public string BountyDescription { get; set; }
        public List<Registration> Registrations { get; set; } = new List<Registration>();

        /// <summary>Buy-in plus fee; 0 for a freeroll.</summary>
        public double Fee => BuyIn == "FREEROLL" ? 0 : BuyIn.Split('-').Sum(part => double.Parse(part, CultureInfo.InvariantCulture));

        /// <summary>A freeroll that takes tickets is entered with a ticket only.</summary>
        public bool WithOutTicket => !(Fee == 0 && AcceptTicket == "Y");

        public bool Takes(TournamentTicket ticket) => AcceptTicket == "Y" && (ticket.Kind == GenericTicket || ticket.Kind == SpecificTicket);
    }

    public class Registration
    {
        public string Email { get; set; }
        /// <summary>How the entry was paid: O, RM, TC, VP or TK.</summary>
        public string Mode { get; set; }
        public double Paid { get; set; }
        public TournamentTicket Ticket { get; set; }
        public double Chips { get; set; }
        public string TableId { get; set; }
        public double Bounty { get; set; }
        public string Payout { get; set; }
    }

    public class TournamentTicket
    {
        public string TicketNo { get; set; }
        public string Email { get; set; }
        /// <summary>The kind a tournament names as its generic or specific ticket.</summary>
        public string Kind { get; set; }
    }

    public class TournamentRequest
    {
        public string NickName { get; set; }
        public long TourId { get; set; }
        public string GenericTicket { get; set; }
        public string SpecificTicket { get; set; }
    }

    public static class Tournaments
    {
        internal static Tournament Find(Data data, string id) => data.Tournaments.FirstOrDefault(t => t.Tournamentid.ToString(CultureInfo.InvariantCulture) == id?.Trim());

        internal static Registration Entry(Tournament t, Player p) => t.Registrations.FirstOrDefault(r => string.Equals(r.Email, p?.Email, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// REGISTERPLAYER TOURID EMAIL TICKET R IP MODE DEVICE and UNREGISTERPLAYER TOURID M of the logged-in player:
        /// the entry is paid or refunded from the player's balances (or ticket); the next CREDITINFO shows it.
        /// A request the state refuses changes nothing.
        /// </summary>
        public static void Socket(Server server, Player player, string[] v)
        {
            string Arg(int i) => i < v.Length ? v[i] : "";
            var t = Find(server.Data, Arg(1));
            if (player == null || t == null || t.Status != "Registering")
            {
                server.Log($"tournaments: {v[0]} of {Arg(1)} refused");
                return;
            }
            var entry = Entry(t, player);
            if (v[0] == "UNREGISTERPLAYER")
            {
                if (entry == null)
                    return;
                t.Registrations.Remove(entry);
                switch (entry.Mode)
                {
                    case "RM": player.Chips += entry.Paid; break;
                    case "TC": player.TourneyChips += entry.Paid; break;
                    case "VP": player.VIPChips += entry.Paid; break;
                    case "TK": server.Data.TournamentTickets.Add(entry.Ticket); break;
                }
                return;
            }
            if (entry != null || !string.Equals(Arg(2), player.Email, StringComparison.OrdinalIgnoreCase))
            {
                server.Log($"tournaments: {player.Email} may not register for {t.Tournamentid}");
                return;
            }
            entry = new Registration { Email = player.Email, Mode = Arg(6), Chips = t.StartingChips, TableId = "", Payout = "" };
            if (t.IsBounty)
                entry.Bounty = double.Parse(t.BountyAmount, CultureInfo.InvariantCulture);
            switch (entry.Mode)
            {
                case "O" when t.Fee == 0 && t.WithOutTicket:
                    break;
                case "RM" when t.Fee > 0 && player.Chips >= t.Fee:
                    player.Chips -= entry.Paid = t.Fee;
                    break;
                case "TC" when t.IsAllowRegWithTournyChip && player.TourneyChips >= t.TourneyChips:
                    player.TourneyChips -= entry.Paid = t.TourneyChips;
                    break;
                case "VP" when t.IsAllowRegWithVIPPoints && player.VIPChips >= t.VipPoints:
                    player.VIPChips -= entry.Paid = t.VipPoints;
                    break;
                case "TK":
                    entry.Ticket = server.Data.TournamentTickets.FirstOrDefault(k => k.TicketNo == Arg(3) && string.Equals(k.Email, player.Email, StringComparison.OrdinalIgnoreCase) && t.Takes(k));
                    if (entry.Ticket == null)
                        goto default;
                    server.Data.TournamentTickets.Remove(entry.Ticket);
                    break;
                default:
                    server.Log($"tournaments: {player.Email} cannot pay {t.Tournamentid} by {entry.Mode}");
                    return;
            }
            t.Registrations.Add(entry);
        }

        /// <summary>The answer of a tournament API method, or null when it is not one.</summary>
        public static string Api(Server server, string method, string body)
        {
            var r = JsonSerializer.Deserialize<TournamentRequest>(body, Data.Json);
            var p = server.Data.Player(r.NickName);
            var t = Find(server.Data, r.TourId.ToString(CultureInfo.InvariantCulture));
            switch (method)
            {
                case "GetTournamentDetails":
                    var players = t.Registrations.OrderByDescending(e => e.Chips).Select((e, i) => new
                    {
                        Sr = i + 1,
                        Players = server.Data.Player(e.Email)?.Nickname,
                        e.Chips,
                        e.Bounty,
                        t.IsBounty,
                        ShowTableId = e.TableId,
                        TicketPayout = e.Payout,
                        ProfileImageURL = ""
                    });
                    var bounty = t.IsBounty ? new[] { t.TournamentName, t.EventType, t.BuyIn, t.BountyAmount, t.AddOnBounty, t.BountyDescription } : null;
                    return JsonSerializer.Serialize(new
                    {
                        t.Tournamentid, t.TournamentName, t.BuyIn, t.TourneyChips, t.VipPoints, t.IsFreeRoll, t.AcceptTicket,
                        t.GenericTicket, t.SpecificTicket, t.IsAllowRegWithTournyChip, t.IsAllowRegWithVIPPoints,
                        t.Status, t.StartTime, t.IsBounty, BountyInfo = bounty, Players = players
                    });
                case "GetTournamentRegStatus":
                    var allowed = t.Status == "Registering" && Entry(t, p) == null;
                    return JsonSerializer.Serialize(new { REGALWD = allowed ? "Y" : "N", MinLimit = t.Fee, WithOutTicket = t.WithOutTicket ? "true" : "false" });
                case "GetTourTicketList":
                    var kinds = new[] { r.GenericTicket, r.SpecificTicket }.Where(k => !string.IsNullOrEmpty(k));
                    return JsonSerializer.Serialize(server.Data.TournamentTickets
                        .Where(k => string.Equals(k.Email, p?.Email, StringComparison.OrdinalIgnoreCase) && kinds.Contains(k.Kind))
                        .Select(k => new { k.TicketNo }));
                case "GetRunningTourneyData":
                    var seat = t?.Status == "Running" ? Entry(t, p) : null;
                    return seat == null ? "null" : JsonSerializer.Serialize(new[] { "MTOURNAMENTSTARTED", t.Tournamentid.ToString(CultureInfo.InvariantCulture), seat.TableId, t.TournamentName, t.GameType });
                default:
                    return null;
            }
        }
    }
}
