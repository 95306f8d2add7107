namespace WelmeRa.Models
{
    /// <summary>Whether the player may register for a tournament ("Y"), the balance it takes, and whether it is entered without a ticket.</summary>
    public class PlayerRegStatus
    {
        public string REGALWD { get; set; }
        public double MinLimit { get; set; }
        public string WithOutTicket { get; set; }
    }
}
