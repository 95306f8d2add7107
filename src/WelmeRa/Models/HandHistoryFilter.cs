namespace WelmeRa.Models
{
    /// <summary>Request of a hand's details: the hand, its game and, at a tournament table, the tournament.</summary>
    public class HandHistoryFilter
    {
        public int HandId { get; set; }
        public int GameId { get; set; }
        public int TournamentId { get; set; }
    }
}
