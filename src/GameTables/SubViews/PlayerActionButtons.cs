using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using WelmeRa.Views.CocossharpGameTable.POPUPPAGES;

namespace WelmeRa.Views.GameTables.SubViews
{
    /// <summary>
    /// The player's moves, shown on the player's turn (TURN): fold and, when nothing is to be called, check. A fold
    /// that could have been a check asks first (FoldCheckPopup). The moves go to the table as {"FOLD"} and
    /// {"CHECK", email, table}.
    /// </summary>
    public class PlayerActionButtons : GameTableLayer
    {
        private readonly Button fold = new Button { StyleId = "BtnFold", Text = "Fold" };
        private readonly Button check = new Button { StyleId = "BtnCheck", Text = "Check" };

        public event PopupCommandDelegate PopupCommand;
        public bool IsActiveTab { get; set; } = true;
        public string TableId { get; set; }

        public PlayerActionButtons()
        {
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { fold, check } };
            fold.Clicked += (s, e) => OnFold();
            check.Clicked += (s, e) => PopupCommand?.Invoke(new[] { "CHECK", App.objMainUserViewModel.UserEmail, TableId });
            IsVisible = false;
        }

        private void OnFold()
        {
            if (!check.IsVisible)
            {
                PopupCommand?.Invoke(new[] { "FOLD" });
                return;
            }
            var ask = new FoldCheckPopup();
            ask.PopupCommand += cmd => PopupCommand?.Invoke(cmd);
            PopupNavigation.Instance.PushAsync(ask);
        }

        /// <summary>SHOWCONTROL with the chips to call shows the moves; HIDECONTROL hides them.</summary>
        public override void NotifyPlayerControl(int SeatNo, string Command, params string[] Values)
        {
            if (Command == "SHOWCONTROL")
            {
                check.IsVisible = Values[0] == "0";
                IsVisible = true;
            }
            else if (Command == "HIDECONTROL")
            {
                IsVisible = false;
            }
        }

        /// <summary>The bet bar tells the move's button the chips it now stands for.</summary>
        public void BetBar_UpdateButtonValue(string ActionType, float Value)
        {
            var button = ActionType == "CHECK" ? check : fold;
            button.Text = button.Text.Split(' ')[0] + " " + Value;
        }
    }
}
