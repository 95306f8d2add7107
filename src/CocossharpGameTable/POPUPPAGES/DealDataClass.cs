namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    /// <summary>A player's row of a tournament deal: place, name, payout and the row's colour (#RRGGBB).</summary>
    public class DealDataClass
    {
        public string PlayerSrNo { get; set; }
        public string PlayerName { get; set; }
        public string PlayerPayout { get; set; }
        public string PlayerColor { get; set; }
    }
}
