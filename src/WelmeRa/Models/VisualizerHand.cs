namespace WelmeRa.Models
{
    /// <summary>A hand of the replayer's list: when it ran, its game, whether the player won it, and its winner and runner-up.</summary>
    public class VisualizerHand
    {
        public long HandID { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string GameTypeName { get; set; }
        public bool IsWon { get; set; }
        public string Player1Name { get; set; }
        public string Player2Name { get; set; }
        public string WonImage => IsWon ? "VisualizerWon" : "VisualizerLost";
    }
}
