// Stand-in for the table's drawing layer, which the page draws its table with on a phone (a game engine's scene):
// it shows, as text, the last thing the table told it to draw.
using Xamarin.Forms;

namespace WelmeRa.Views.GameTables.SubViews
{
    public class GameTableLayer : ContentView
    {
        private readonly Label drawn = new Label { TextColor = Color.Gray };

        public GameTableLayer()
        {
            Content = drawn;
        }

        /// <summary>A command for the seat (0 for the whole table), such as (0, "SETACTIVETAB", "1").</summary>
        public virtual void NotifyPlayerControl(int SeatNo, string Command, params string[] Values)
        {
            drawn.Text = SeatNo > 0 ? Command + " " + SeatNo : Command;
        }
    }
}
