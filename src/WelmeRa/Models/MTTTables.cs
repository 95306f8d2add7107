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
    }
}
