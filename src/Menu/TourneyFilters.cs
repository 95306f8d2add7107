using WelmeRa.Models;
using WelmeRa.ViewModels.Lobby;

namespace WelmeRa.Views.Menu
{
    /// <summary>The tournament lobby's filter panel: the game types of its tabs.</summary>
    public class TourneyFilters : MainLobbyFilters
    {
        public TourneyFilters() : base(("AT", "All Games"), ("TX", "Texas Hold'em"), ("OH", "Omaha"))
        {
        }

        protected override LobbyFilter Filter => (BindingContext as GameLobbyViewModel)?.TourneyFilters;
    }
}
