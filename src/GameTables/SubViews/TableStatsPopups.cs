/*
 * A shared popup base puts a close image above a column of text rows and clears IsPageOpen when
 * the popup disappears; subclasses refill the rows each time the popup appears. The cash table
 * popup lists the player and watcher collections it is handed, and the tournament popup fetches
 * the tournament's details and lists its players from most chips to fewest.
 */
using System.Collections;
using System.Linq;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Tournament;

namespace WelmeRa.Views.GameTables.SubViews
{
    /// <summary>The table's figures popups (the slide menu's STATS): a list under a close image.</summary>
    public abstract class TableStatsPopup : PopupPage
    {
        public bool IsPageOpen;
        protected readonly StackLayout Rows = new StackLayout();

        protected TableStatsPopup()
        {
            var close = new Image { StyleId = "ImgClosePopup", Source = AnimationCLS.Icon_PopupPageClose };
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => PopupNavigation.Instance.RemovePageAsync(this);
            close.GestureRecognizers.Add(tap);
            Content = new StackLayout { BackgroundColor = Color.FromHex("#1D1D1D"), Children = { close, Rows } };
        }

        protected void Show(string text) => Rows.Children.Add(new Label { Text = text, TextColor = Color.White });

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
        }
    }

    /// <summary>A cash table's players with their chips, then its watchers.</summary>
    public class PlayerRealtimeResult : TableStatsPopup
    {
        /// <summary>
        /// Both must be set before the popup appears; player items are cast to PlayerModel, while
        /// watchers are shown by their ToString.
        /// </summary>
        public IEnumerable objPlayerList, objWatcherPlayerList;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Cleared first so a popup shown again does not repeat its rows.
            Rows.Children.Clear();
            foreach (Models.PlayerModel player in objPlayerList)
                Show(player.PlayerName + " " + player.PlayerCredit);
            foreach (var watcher in objWatcherPlayerList)
                Show(watcher.ToString());
        }
    }

    /// <summary>A running tournament's players by chips.</summary>
    public class RunningTourneyInfo : TableStatsPopup
    {
        public int TourID;

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            Rows.Children.Clear();
            // Rows are added only after the fetch returns, so the list stays empty until then;
            // TourID must be set before the popup appears.
            var details = await new TournamentViewModel(TourID).GetTournamentDetails();
            // Chips of 500, 1200 and 800 are listed as 1200, 800, 500.
            foreach (var player in details.Players.OrderByDescending(p => p.Chips))
                Show(player.Sr + ". " + player.Players + " " + player.Chips);
        }
    }
}
