namespace WelmeRa.Models
{
    /// <summary>Request of the table popups' web calls (complaint, profile, hand list); each call fills the fields it needs.</summary>
    public class TablePopupFilter
    {
        public int SkinId { get; set; }
        public string NickName { get; set; }
        public long UserId { get; set; }
        public bool IsAbuseLang { get; set; }
        public bool IsCheating { get; set; }
        public bool IsDumping { get; set; }
        public string ComplaintText { get; set; }
        /// <summary>The game type's id, "" for every game.</summary>
        public string GameType { get; set; }
        /// <summary>yyyy-MM-dd.</summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        /// <summary>WON, LOST or ALL.</summary>
        public string HandType { get; set; }
    }
}
