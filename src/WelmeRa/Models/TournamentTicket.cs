namespace WelmeRa.Models
{
    /// <summary>A ticket the player holds for a tournament.</summary>
    public class TournamentTicket
    {
        public string TicketNo { get; set; }
    }
}
