using System.Collections.Generic;

namespace WelmeRa.Models
{
    /// <summary>The ring-game lobby's tables; null when none fits the lobby's filter.</summary>
    public class RingTables
    {
        public List<Table> RingGameTables { get; set; }
    }

    /// <summary>Request of the lobbies' web calls: the game type the lobby's tabs and filter panel chose, and the player's open tables.</summary>
    public class LobbyFilter
    {
        public int SkinId { get; set; }
        public string NickName { get; set; }
        /// <summary>AT all games, TX Texas, OH Omaha, HILO Omaha hi-lo, HL5 five-card Omaha.</summary>
        public string GameType { get; set; } = "AT";
        public List<string> TableIds { get; set; }
    }
}
