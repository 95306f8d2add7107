namespace WelmeRa.Models
{
    /// <summary>The player's note on another player: a colour tag ("" for none), a text and whether the player's chat is muted.</summary>
    public class PlayerNoteDetails
    {
        public string PlayerColorCode { get; set; }
        public string PlayerTagText { get; set; }
        public bool IsMutePlayer { get; set; }
    }
}
