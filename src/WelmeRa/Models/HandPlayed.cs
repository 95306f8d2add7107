namespace WelmeRa.Models
{
    /// <summary>A hand the player played at the table, as the table's hand history lists it.</summary>
    public class HandPlayed
    {
        public int HandNumber { get; set; }
        public string PlayerName { get; set; }
    }
}
