using System.Collections.Generic;

namespace WelmeRa.Models
{
    /// <summary>The tournaments of the home lobby's list; null when there are none.</summary>
    public class MTTTables
    {
        public List<MTTGameTable> MTTGameTables { get; set; }
    }

    /// <summary>A tournament's row.</summary>
    public class MTTGameTable
    {
        public long TourID { get; set; }
        public string Password { get; set; }
        public string TourName { get; set; }
        /// <summary>The name's colour (#RRGGBB), or none.</summary>
        public string ColorCode { get; set; }
        /// <summary>A sit-and-go: it starts when full, not at a time.</summary>
        public bool IsSTT { get; set; }
        /// <summary>The start in UTC.</summary>
        public string StartAndTime { get; set; }
        public string BuyInPts { get; set; }
        public int Players { get; set; }
        public string Status { get; set; }

        // The tournament lobby's figures and marks: the game's name, the prize, rebuys and add-ons.
        public string ShowGameType { get; set; }
        public string WinningAmt { get; set; }
        public int ReBuys { get; set; }
        public int AddOns { get; set; }
        public bool IsPassword { get; set; }
        public bool IsBounty { get; set; }
        public bool IsLateReg { get; set; }
        public bool IsTourbo { get; set; }
        public bool IsFast { get; set; }
        public bool IsReEntry { get; set; }
        public bool IsDoubleUp { get; set; }
    }
}
