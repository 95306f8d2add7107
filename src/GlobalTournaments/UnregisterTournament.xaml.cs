/*
 * Shows a popup confirming that the player leaves the tournament whose ID is passed in. On
 * confirm, it sends an unregister command and a credit request over the app's socket client,
 * broadcasts the tournament ID so watcher tables can be removed, raises TournyRegisterCommand and
 * closes the popup.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Xaml;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Tournament;

namespace WelmeRa.Views.GlobalTournaments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnregisterTournament : PopupPage
    {
        private TournamentViewModel vm;
        public bool IsPageOpen;

        public event TournamentRegistration.RegisterCommandDelegate TournyRegisterCommand;

        public UnregisterTournament(object tempObj)
        {
            vm = new TournamentViewModel(0);
            // The dynamic cast converts at run time, so an object that cannot convert to TourID's
            // type throws here, before the page is built.
            vm.TourID = (dynamic)tempObj;
            BindingContext = vm;
            InitializeComponent();
        }

        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            // Popping only when the stack is non-empty avoids popping when no popup is shown.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                PopupNavigation.Instance.PopAsync(true);
            }
        }

        private async void OnConfirm(object sender, EventArgs args)
        {
            try
            {
                // Without a send command nothing is sent and the popup stays open.
                if (App.objMainUserViewModel.objAsyncSocketClient.SendCommand != null)
                {
                    // With TourID 42, this sends "UNREGISTERPLAYER\t42\tM\n".
                    App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("UNREGISTERPLAYER\t{0}\t{1}\n", vm.TourID, "M"));
                    App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute("CREDITINFO\n");
                    Xamarin.Forms.MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "RemoveTourneyWatcherTables", vm.TourID.ToString());
                    TournyRegisterCommand?.Invoke();
                    if (PopupNavigation.Instance.PopupStack.Count > 0)
                    {
                        await PopupNavigation.Instance.PopAsync(true);
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tournament-OnConfirmButtonnClick " + ex.Message);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            TournyRegisterCommand?.Invoke();
            // Returning false leaves the back press unhandled, so the default back handling still
            // runs after subscribers are notified.
            return false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
        }
    }
}
