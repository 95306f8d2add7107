namespace WelmeRa.Models
{
    /// <summary>Request of a tournament's running figures.</summary>
    public class TourneyLobbyFilter
    {
        public string TourId { get; set; }
    }
}
