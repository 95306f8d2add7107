namespace WelmeRa.Models
{
    /// <summary>What the table's buy-in form offers: the player's balance, the chips on the table, the table's limits and big blind, and the seat.</summary>
    public class AskCreditData
    {
        public double Credit { get; set; }
        public double TableCredit { get; set; }
        public double Min_Limit { get; set; }
        public double Max_Limit { get; set; }
        public double BigBlind { get; set; }
        public int SeatNo { get; set; }
        /// <summary>The player opened the form; a form the server asks for counts down.</summary>
        public bool IsManually { get; set; }
    }
}
