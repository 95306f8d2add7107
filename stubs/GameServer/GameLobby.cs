// The lobbies' web calls: the ring-game lobby's tables (data.json's Tables and TableGames, a password of
// TablePasswords), of the game type the lobby's filter chose, and the figures of the tables open on the phone.
// The lobby socket tells the most tables a player may open (MaxTableOpenCount) with CHATSETTINGS.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using static GameServer.LineSession;

namespace GameServer
{
    public partial class Data
    {
        /// <summary>The passwords of the protected tables, by table id.</summary>
        public Dictionary<string, string> TablePasswords { get; set; } = new Dictionary<string, string>();
        public int MaxTableOpenCount { get; set; }
    }

    public class LobbyRequest
    {
        public string NickName { get; set; }
        /// <summary>AT (or none) all games, TX Texas, OH Omaha, HILO Omaha hi-lo, HL5 five-card Omaha.</summary>
        public string GameType { get; set; }
        public List<string> TableIds { get; set; }
    }

    public static class GameLobby
    {
        static readonly Dictionary<string, string[]> Kinds = new Dictionary<string, string[]>
        {
            ["TX"] = new[] { "R", "RIT", "SDT" },
            ["OH"] = new[] { "O", "RITO", "OCA" },
            ["HILO"] = new[] { "OHL" },
            ["HL5"] = new[] { "OH5", "RITO5" }
        };

        /// <summary>The game type (GameTypes) is of the kind the lobby's filter chose.</summary>
        public static bool Fits(string filter, string gameType) =>
            string.IsNullOrEmpty(filter) || filter == "AT" || (Kinds.TryGetValue(filter, out var types) && types.Contains(gameType));

        public static LobbyRequest Request(string body) =>
            string.IsNullOrEmpty(body) ? new LobbyRequest() : JsonSerializer.Deserialize<LobbyRequest>(body, Data.Json);

        public static string Name(Data data, string gameType) => data.GameNames.TryGetValue(gameType, out var name) ? name : gameType;

        /// <summary>The answer of a lobby API method, or null when it is not one.</summary>
        public static string Api(Server server, string method, string body)
        {
            var data = server.Data;
            switch (method)
            {
                case "GetLobbyTables":
                    var request = Request(body);
                    var rows = data.Tables.Where(t => Fits(request.GameType, t.GameType)).Select(t =>
                    {
                        var game = data.TableGames.FirstOrDefault(g => g.TableId == t.TableId);
                        var seated = game?.Seats.Count ?? 0;
                        var password = data.TablePasswords.TryGetValue(t.TableId, out var p) ? p : "";
                        return new
                        {
                            tableid = t.TableId, t.TableName, t.GameType, ShowGameType = Name(data, t.GameType), t.Blinds, game?.StakeType,
                            Min_Limit = N(game?.MinBuyIn ?? 0), Max_Limit = N(game?.MaxBuyIn ?? 0), MinMax = $"{N(game?.MinBuyIn ?? 0)}/{N(game?.MaxBuyIn ?? 0)}",
                            Maxplayers = t.MaxPlayers, AvlPlayers = seated, TotalPlayers = $"{seated}/{t.MaxPlayers}", WaitingPlrs = game?.Reserved.Count ?? 0,
                            IsPassword = password != "", Password = password,
                            IsRITTable = t.GameType.StartsWith("RIT"), Is5Card = Kinds["HL5"].Contains(t.GameType)
                        };
                    }).ToList();
                    return JsonSerializer.Serialize(new { RingGameTables = rows.Count > 0 ? rows : null });
                case "GetActiveTables":
                    var open = Request(body);
                    return JsonSerializer.Serialize((open.TableIds ?? new List<string>()).Select(id => ActiveRow(data, id, open.NickName)).Where(row => row != null).ToList());
                default:
                    return null;
            }
        }

        /// <summary>An open table's row: a cash table with its seats, or a tournament's table; a watcher has no seat there.</summary>
        static object ActiveRow(Data data, string id, string email)
        {
            var table = data.Tables.FirstOrDefault(t => t.TableId == id);
            if (table != null)
            {
                var game = data.TableGames.FirstOrDefault(g => g.TableId == id);
                return new
                {
                    IsTable = true, tableid = id, table.TableName, DisplayTableName = table.TableName, table.GameType, ShowGameType = Name(data, table.GameType),
                    table.Blinds, TotalPlayers = $"{game?.Seats.Count ?? 0}/{table.MaxPlayers}", IsWatcher = game?.Seat(email) == null
                };
            }
            var tournament = data.Tournaments.FirstOrDefault(t => t.Registrations.Any(r => r.TableId == id));
            if (tournament == null)
                return null;
            return new
            {
                IsTourney = true, tableid = id, Tournamentid = tournament.Tournamentid.ToString(CultureInfo.InvariantCulture), TourneyID = tournament.Tournamentid.ToString(CultureInfo.InvariantCulture),
                TableName = tournament.TournamentName, DisplayTournamentName = tournament.TournamentName, tournament.GameType, ShowGameType = Name(data, tournament.GameType),
                ShowStartDateTime = tournament.StartTime,
                IsWatcher = !tournament.Registrations.Any(r => r.TableId == id && string.Equals(r.Email, email, StringComparison.OrdinalIgnoreCase))
            };
        }
    }
}
