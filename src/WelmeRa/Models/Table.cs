using WelmeRa.UtilityClasses;

namespace WelmeRa.Models
{
    /// <summary>
    /// A table as the lobby lists it and the game table opens it: GameType is the game server's type (IPPORTLIST's R,
    /// O, RIT, ...); the limits are the buy-in's; StakeType "NL" for no limit.
    /// </summary>
    public class Table : ChangePropertyClass
    {
        public string tableid { get; set; }
        public string TableName { get; set; }
        public string GameType { get; set; }
        public string ShowGameType { get; set; }
        public string Blinds { get; set; }
        public string Min_Limit { get; set; }
        public string Max_Limit { get; set; }
        public string StakeType { get; set; }
        /// <summary>The tournament of a tournament's table; empty at a cash table.</summary>
        public string TourneyID { get; set; }

        // The lobby row's figures: the name's colour, the seats taken of the seats, the players waiting, the buy-in's
        // min/max and the table's marks (a password asks for it before the table opens).
        public string ColorCode { get; set; }
        public string TotalPlayers { get; set; }
        public int Maxplayers { get; set; }
        public int AvlPlayers { get; set; }
        public int WaitingPlrs { get; set; }
        public string MinMax { get; set; }
        public bool IsPassword { get; set; }
        public string Password { get; set; }
        public bool IsBadBeatJackpot { get; set; }
        public bool IsAnonymous { get; set; }
        public bool IsRITTable { get; set; }
        public bool IsFast { get; set; }
        public bool IsTourbo { get; set; }
        public bool Is5Card { get; set; }
    }
}
