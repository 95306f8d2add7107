namespace WelmeRa.Models
{
    /// <summary>Request of the tournament pages' web calls.</summary>
    public class TournamentFilter
    {
        public int SkinId { get; set; }
        public string NickName { get; set; }
        public long TourId { get; set; }
        public string GenericTicket { get; set; }
        public string SpecificTicket { get; set; }
    }
}
