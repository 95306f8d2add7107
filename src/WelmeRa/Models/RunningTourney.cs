using WelmeRa.UtilityClasses;

namespace WelmeRa.Models
{
    /// <summary>A row of the running tournaments popup: the tick marks the tournaments to join.</summary>
    public class RunningTourney : ChangePropertyClass
    {
        private string tournamentCheckBoxImage = "Tourney_TickOff";

        public string TournamentId { get; set; }
        public string TournamentName { get; set; }
        public string TournamentGameType { get; set; }
        public bool IsTourneyChecked { get; set; }
        public string TournamentCheckBoxImage { get => tournamentCheckBoxImage; set => SetProperty(ref tournamentCheckBoxImage, value); }
    }
}
