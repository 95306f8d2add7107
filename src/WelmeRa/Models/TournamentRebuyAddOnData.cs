namespace WelmeRa.Models
{
    /// <summary>A tournament's rebuy or add-on offer, as its table shows it: HeaderText is "Rebuy" or "Add on", TotalTime its seconds.</summary>
    public class TournamentRebuyAddOnData
    {
        public string HeaderText { get; set; }
        public string TotalTime { get; set; }
        public string EligibleBalance { get; set; }
        public string RubuyCost { get; set; }
        public string ChipsToAdded { get; set; }
        public string TotalRebuys { get; set; }
        public string AddOnChips { get; set; }
        public string AddOnAmount { get; set; }
        public bool IsDeactivateRebuy { get; set; }
    }
}
