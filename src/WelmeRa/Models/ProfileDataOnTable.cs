namespace WelmeRa.Models
{
    /// <summary>A player's career as the table's profile popups show it.</summary>
    public class ProfileDataOnTable
    {
        /// <summary>Voluntarily put in pot: the share of hands played, in per cent.</summary>
        public int VPIP { get; set; }
        public string TotalHands { get; set; }
        public string TotalGames { get; set; }
        public string Winner { get; set; }
        public string Fish { get; set; }
    }
}
