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
                    var rows = server.Data.Tournaments.Select(t => new
                    {
                        TourID = t.Tournamentid,
                        TourName = t.TournamentName,
                        StartAndTime = t.StartTime,
                        BuyInPts = t.BuyIn,
                        Players = t.Registrations.Count,
                        t.Status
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
