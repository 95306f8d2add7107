/*
 * One standings row: the player's name, chip count, bounty amount and flag, the table to show, any
 * ticket payout and a profile image URL.
 */
namespace WelmeRa.Models
{
    /// <summary>A player's row in a tournament's standings.</summary>
    public class TournamentPlayer
    {
        public int Sr { get; set; }
        public string Players { get; set; }
        public double Chips { get; set; }
        public double Bounty { get; set; }
        public bool IsBounty { get; set; }
        public string ShowTableId { get; set; }
        public string TicketPayout { get; set; }
        public string ProfileImageURL { get; set; }
    }
}
