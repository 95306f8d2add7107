/*
 * Holds a running tournament's figures as plain strings, so levels, places paid, prize and stack
 * sizes reach the popup exactly as the server formatted them.
 */
namespace WelmeRa.Models
{
    /// <summary>A running tournament's figures, as its table's info popup lists them.</summary>
    public class GetTourneyData
    {
        public string Gametype { get; set; }
        public string Limit { get; set; }
        public string MoveTime { get; set; }
        public string BonusTime { get; set; }
        public string CurrentLevel { get; set; }
        public string NextLevel { get; set; }
        public string CurrentPlacesPaid { get; set; }
        public string TotalPrize { get; set; }
        public string LargestStack { get; set; }
        public string AverageStack { get; set; }
    }
}
