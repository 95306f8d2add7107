// The home lobby's web calls: the tournament list (data.json's Tournaments) and the rewards page (Rewards).
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
    public class Rewards
    {
        public string Title { get; set; }
        /// <summary>The page's path on this site.</summary>
        public string Page { get; set; }
        /// <summary>Raised when the page changes.</summary>
        public int Version { get; set; }
    }

    public partial class Data
    {
        public Rewards Rewards { get; set; }
    }

    public static class HomeLobby
    {
        /// <summary>The answer of a home lobby API method, or null when it is not one.</summary>
        public static string Api(Server server, string method, string body)
        {
            switch (method)
            {
                case "GetAllTournaments":
                    // The tournament lobby asks for the game type its filter chose.
                    var filter = GameLobby.Request(body).GameType;
                    var rows = server.Data.Tournaments.Where(t => GameLobby.Fits(filter, t.GameType)).Select(t => new
                    {
                        TourID = t.Tournamentid,
                        TourName = t.TournamentName,
                        StartAndTime = t.StartTime,
                        BuyInPts = t.BuyIn,
                        Players = t.Registrations.Count,
                        t.Status,
                        ShowGameType = GameLobby.Name(server.Data, t.GameType),
                        WinningAmt = t.Registrations.Sum(r => r.Paid).ToString(CultureInfo.InvariantCulture),
                        t.IsBounty
                    }).ToList();
                    return JsonSerializer.Serialize(new { MTTGameTables = rows.Count > 0 ? rows : null });
                case "GetRewardDetails":
                    var rewards = server.Data.Rewards;
                    return JsonSerializer.Serialize(new
                    {
                        rewards.Title,
                        PageLink = $"http://127.0.0.1:{server.WebPort}{rewards.Page}",
                        Version = rewards.Version.ToString(CultureInfo.InvariantCulture)
                    });
                default:
                    return null;
            }
        }
    }
}
