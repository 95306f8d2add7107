namespace WelmeRa.Models
{
    /// <summary>A tournament as its registration sees it: the fees of each way to pay and the tickets it takes.</summary>
    public class TournamentInfo
    {
        public long Tournamentid { get; set; }
        public string TournamentName { get; set; }
        /// <summary>"FREEROLL", or the buy-in and the fee as "100-10".</summary>
        public string BuyIn { get; set; }
        public double TourneyChips { get; set; }
        public double VipPoints { get; set; }
        /// <summary>"Y" for a freeroll.</summary>
        public string IsFreeRoll { get; set; }
        /// <summary>"Y" when a ticket pays the entry.</summary>
        public string AcceptTicket { get; set; }
        public string GenericTicket { get; set; }
        public string SpecificTicket { get; set; }
        public bool IsAllowRegWithTournyChip { get; set; }
        public bool IsAllowRegWithVIPPoints { get; set; }
    }
}
