using Xamarin.Forms;
using WelmeRa.UtilityClasses;

namespace WelmeRa.Models
{
    /// <summary>A seat's player: who sits there, the chips on the table, the player's state and the note colour the viewer gave.</summary>
    public class PlayerModel : ChangePropertyClass
    {
        private string playerName = "", playerEmail = "", lastAction = "";
        private double playerCredit;
        private PlayerState playerControlState;
        private Color playerColorNote = Color.Transparent;

        public int PlayerId { get; set; }
        public string PlayerName { get => playerName; set => SetProperty(ref playerName, value); }
        public string PlayerEmail { get => playerEmail; set => SetProperty(ref playerEmail, value); }
        public double PlayerCredit { get => playerCredit; set => SetProperty(ref playerCredit, value); }
        public PlayerState PlayerControlState { get => playerControlState; set => SetProperty(ref playerControlState, value); }
        public Color PlayerColorNote { get => playerColorNote; set => SetProperty(ref playerColorNote, value); }
        /// <summary>What the player did last in the hand: CHECK, FOLD, an emoji...</summary>
        public string LastAction { get => lastAction; set => SetProperty(ref lastAction, value); }
    }
}
