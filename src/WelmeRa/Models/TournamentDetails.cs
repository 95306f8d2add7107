using System.Collections.Generic;

namespace WelmeRa.Models
{
    /// <summary>A tournament's details page: the tournament, its state and its players by rank.</summary>
    public class TournamentDetails : TournamentInfo
    {
        public string Status { get; set; }
        public string StartTime { get; set; }
        public bool IsBounty { get; set; }
        /// <summary>The bounty popup's texts in BountyInfo_Constants order; null when the event has no bounty.</summary>
        public string[] BountyInfo { get; set; }
        public List<TournamentPlayer> Players { get; set; }
    }
}
