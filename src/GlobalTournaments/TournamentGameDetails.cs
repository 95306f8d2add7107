/*
 * A details page that loads its tournament through a view model holding the given id, binds the
 * page to the loaded details and fills the players list with them. Loading runs each time the page
 * appears and again when a registration or unregistration popup raises its command. The register
 * and unregister handlers do nothing until a load has succeeded, and the bounty handler opens its
 * popup only when the details carry bounty information.
 */
using System;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Tournament;

namespace WelmeRa.Views.GlobalTournaments
{
    /// <summary>
    /// A tournament's details: its fees and state, its players by rank, and its registration, unregistration
    /// and bounty popups.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TournamentGameDetails : ContentPage
    {
        /// <summary>
        /// Created with 0 and given the real id in the constructor before any load runs.
        /// </summary>
        private readonly TournamentViewModel vm = new TournamentViewModel(0);
        private TournamentDetails details;

        /// <summary>HomeLobby opens it with the tournament row's id, true and the row's password; nothing reads the last two.</summary>
        public TournamentGameDetails(long TourID, bool IsFromLobby, string Password)
        {
            vm.TourID = TourID;
            InitializeComponent();
            // Each cell's template receives the page itself through parentValues.
            PlayersList.ItemTemplate = new DataTemplate(() => new GameDetailsCellTemplate { parentValues = new object[] { this } }.LoadDataTemplate());
        }

        private sealed partial class GameDetailsCellTemplate
        {
            internal object[] parentValues;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadDetails();
        }

        /// <summary>Reads the tournament again: on appearing and after each registration popup.</summary>
        private async void LoadDetails()
        {
            // A failed load is only traced; the page keeps its previous details and binding.
            try
            {
                details = await vm.GetTournamentDetails();
                BindingContext = details;
                PlayersList.ItemsSource = details.Players;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentGameDetails-LoadDetails " + ex.Message);
            }
        }

        private void OnRegister(object sender, EventArgs args)
        {
            if (details == null)
                return;
            var registration = new TournamentRegistration { tournamentInfo = details };
            // The popup's command reloads the details, so the page shows the state the popup
            // leaves behind.
            registration.TournyRegisterCommand += LoadDetails;
            PopupNavigation.Instance.PushAsync(registration);
        }

        private void OnUnregister(object sender, EventArgs args)
        {
            if (details == null)
                return;
            var unregister = new UnregisterTournament(details.Tournamentid);
            unregister.TournyRegisterCommand += LoadDetails;
            PopupNavigation.Instance.PushAsync(unregister);
        }

        private void OnBountyInfo(object sender, EventArgs args)
        {
            if (details?.BountyInfo != null)
                PopupNavigation.Instance.PushAsync(new BountyTournamentInfo(details.BountyInfo));
        }
    }
}
