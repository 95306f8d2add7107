/*
 * A seat view bound to its own PlayerModel: the name, chips and last action labels follow the
 * model through bindings, and the name's background follows the player's note colour. Sit fills
 * the model from the fields of a SEAT message and shows the seat; Leave clears it and hides it. A
 * tap raises OnClicked with the seat view itself.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using WelmeRa.UtilityClasses;
using WelmeRa.Models;

namespace WelmeRa.Views.GameTables.SubViews
{
    /// <summary>A seat of the table: shown while a player sits there; a tap tells the table.</summary>
    public class GameTablePlayer : ContentView
    {
        public PlayerModel OBJPlayerModel { get; } = new PlayerModel();
        public int SeatNo { get; set; }
        public event Action<GameTablePlayer> OnClicked;

        public GameTablePlayer()
        {
            BindingContext = OBJPlayerModel;
            var name = new Label { TextColor = Color.White };
            name.SetBinding(Label.TextProperty, nameof(PlayerModel.PlayerName));
            name.SetBinding(BackgroundColorProperty, nameof(PlayerModel.PlayerColorNote));
            var credit = new Label { TextColor = Color.Gold };
            credit.SetBinding(Label.TextProperty, nameof(PlayerModel.PlayerCredit), stringFormat: "{0}");
            var action = new Label { TextColor = Color.LightGray };
            action.SetBinding(Label.TextProperty, nameof(PlayerModel.LastAction));
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { name, credit, action } };
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => OnClicked?.Invoke(this);
            GestureRecognizers.Add(tap);
            // Hidden until Sit, so an empty seat shows nothing.
            IsVisible = false;
        }

        public PlayerState PlayerControlState => OBJPlayerModel.PlayerControlState;

        /// <summary>SEAT: seat, player id, name, e-mail, chips, PLAYING or SITOUT.</summary>
        public void Sit(string[] values)
        {
            // Fields 2 to 6 are read; the seat field is not used here. A malformed field throws
            // partway through, leaving the model partly filled.
            OBJPlayerModel.PlayerId = Convert.ToInt32(values[2]);
            OBJPlayerModel.PlayerName = values[3];
            OBJPlayerModel.PlayerEmail = values[4];
            // Invariant culture, so "1500.5" reads as 1500.5 whatever the device locale.
            OBJPlayerModel.PlayerCredit = double.Parse(values[5], CultureInfo.InvariantCulture);
            // The text must match a PlayerState name exactly, as PLAYING and SITOUT do; any other
            // text throws.
            OBJPlayerModel.PlayerControlState = (PlayerState)Enum.Parse(typeof(PlayerState), values[6]);
            OBJPlayerModel.LastAction = values[6] == "SITOUT" ? "Sit out" : "";
            IsVisible = true;
        }

        public void Leave()
        {
            OBJPlayerModel.PlayerControlState = PlayerState.EMPTY;
            // The chip count keeps its last value; only the state, name, e-mail, last action and
            // id are reset.
            OBJPlayerModel.PlayerName = OBJPlayerModel.PlayerEmail = OBJPlayerModel.LastAction = "";
            OBJPlayerModel.PlayerId = 0;
            IsVisible = false;
        }
    }
}
