using System;
using Xamarin.Forms;

namespace WelmeRa.Views.GameTables.SubViews
{
    /// <summary>
    /// The table's slide menu: a tap on a row tells the table its action (SETTINGS, CREDIT, HANDHISTORY, SITOUT, INFO,
    /// CASHIER, STATS, VISUALIZER, SliderClose).
    /// </summary>
    public class PlayerMenu : StackLayout
    {
        private readonly Label credit, sitOut;

        public event Action<string> OnClicked;

        public PlayerMenu()
        {
            BackgroundColor = Color.FromHex("#1D1D1D");
            Row("MenuSettings", "Settings", "SETTINGS");
            credit = Row("MenuCredit", "Add chips", "CREDIT");
            Row("MenuHandHistory", "Hand history", "HANDHISTORY");
            sitOut = Row("MenuSitOut", "Sit out", "SITOUT");
            Row("MenuInfo", "Info", "INFO");
            Row("MenuCashier", "Cashier", "CASHIER");
            Row("MenuStats", "Stats", "STATS");
            Row("MenuVisualizer", "Replayer", "VISUALIZER");
            Row("MenuClose", "Close", "SliderClose");
            IsVisible = false;
        }

        private Label Row(string name, string text, string action)
        {
            var row = new Label { StyleId = name, Text = text, TextColor = Color.White, Padding = 8 };
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => OnClicked?.Invoke(action);
            row.GestureRecognizers.Add(tap);
            Children.Add(row);
            return row;
        }

        /// <summary>Opens or closes the menu; a sat-out player's row offers to come back.</summary>
        public void ShowHideMenuControl(bool IsShow, bool IsSitout)
        {
            IsVisible = IsShow;
            sitOut.Text = IsSitout ? "I am back" : "Sit out";
            OnClicked?.Invoke(IsShow ? "SliderOpen" : "SliderClose");
        }

        /// <summary>A tournament's watcher has no chips to add and no seat to leave.</summary>
        public void IsTournamentWatcher(bool IsWatcher)
        {
            credit.IsVisible = sitOut.IsVisible = !IsWatcher;
        }

        /// <summary>At a tournament the chips row is the rebuy, lit while the stack is low enough for one.</summary>
        public void IsActiveThreshold(bool IsActive)
        {
            credit.Text = "Rebuy";
            credit.TextColor = IsActive ? Color.Gold : Color.White;
        }
    }
}
