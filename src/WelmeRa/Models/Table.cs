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
    }
}
