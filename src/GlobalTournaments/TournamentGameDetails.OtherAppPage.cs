/*
 * Drives a tournament details screen. On first appearance it takes its view model from the binding
 * context and starts either the registered-player load or the public load. While the page is
 * visible it listens for app pause and resume messages: on pause it drops notifications and hub
 * connections, and on resume it re-initialises, refreshes and rejoins the table hub. Tap handlers
 * send info, missed-blind, buy-in and chip actions to popups, pages or view model commands, and a
 * code-built template lays out one row per table. Leaving the page removes the message
 * subscriptions and disposes the page.
 */
using System;
using WelmeRa.ViewModels.GlobalTournaments;
using WelmeRa.WebServices.CashGameServices;
using WelmeRa.WebServices.NotificationsServices;
using Xamarin.Forms;
using WelmeRa.WebServices.TournamentServices;
using WelmeRa.ViewModels.Settings;
using WelmeRa.Views.Settings;
using WelmeRa.ViewModels.CashGames.MissedBlindViewModels;
using WelmeRa.UtilityClasses;
using WelmeRa.NativeControls;
using Rg.Plugins.Popup.Extensions;
using static WelmeRa.UtilityClasses.Constants;

using System.Collections.ObjectModel;

using TouchEffect;

using WelmeRa.ViewModels.Profile;

using ChipType = WelmeRa.UtilityClasses.Constants.ChipType;
using System.Net.Http;

namespace WelmeRa.Views.GlobalTournaments
{
    public partial class TournamentGameDetails : ContentPage, IDisposable
    {
        /// <summary>
        /// Assigned once, on first appearance, from BindingContext with an as-cast, so the binding
        /// context must already be a TournamentGameDetailsViewModel by then; every handler below
        /// dereferences it.
        /// </summary>
        TournamentGameDetailsViewModel vmObj;
        /// <summary>
        /// Limits the initial load to the first appearance; later appearances still re-subscribe to
        /// messages and reset the same-round player list.
        /// </summary>
        bool isFirstTime = true;

        public TournamentGameDetails()
        {
            InitializeComponent();
        }

        #region View LifeCycle
        protected override void OnAppearing()
        {
            if (isFirstTime)
            {
                vmObj = BindingContext as TournamentGameDetailsViewModel;
                isFirstTime = false;

                // Registered players get the full tournament load, everyone else the public one;
                // neither call is awaited, so OnAppearing returns before loading ends.
                if (vmObj.isPlayerRegistered)
                {
                    vmObj.LoadTournamentAsync();
                }
                else
                {
                    vmObj.LoadPublicTournamentAsync();
                }
            }

            // subscribe events
            MessagingCenter.Subscribe<Application>(this, "PauseMessage", (sender) =>
            {
                // Notification registration is dropped only when a table was joined, but the hubs
                // are disconnected on every pause.
                if (vmObj.isTableJoined)
                {
                    vmObj.UnregisterForNotificationsAsync();
                }

                vmObj.DisconnectHubs();
            });

            MessagingCenter.Subscribe<Application>(this, "ResumeMessage", async (sender) =>
            {

                // The order matters here. The view model is initialised and keeps its registration
                // state; for a registered player it is set to link the table and load the user
                // before the refresh. The table hub reconnects only after the refresh has finished,
                // using the CurrentTableId it leaves behind.
                IsBusy = true;
                // Captured before InitializeAsync and written back afterwards, so the branch below
                // and the view model keep the pre-resume registration state whatever
                // initialisation sets.
                bool isRegistered = vmObj.IsPlayerRegistered;
                await vmObj.InitializeAsync();
                vmObj.IsPlayerRegistered = isRegistered;
                if (isRegistered)
                {
                    vmObj.isTableLinkAndLoadUser = true;
                    await vmObj.RefreshTournamentAsync();
                }
                else
                {
                    // Not awaited, so on this path IsBusy is cleared before the public load
                    // completes.
                    vmObj.LoadPublicTournamentAsync();
                }
                IsBusy = false;

                // Read after the refresh, so the reconnect decision uses the refreshed join state.
                if (vmObj.isTableJoined)
                {
                    vmObj.ConnectToTableHubAsync(vmObj.CurrentTableId);
                }
            });

            // Runs on every appearance, including a return from a pushed page, so the bound list
            // starts empty each time.
            vmObj.LstAllPlayersInSameRound = new ObservableCollection<TournamentStandingPlayersModel>();
        }

        protected override void OnDisappearing()
        {
            MessagingCenter.Unsubscribe<Application>(this, "PauseMessage");
            MessagingCenter.Unsubscribe<Application>(this, "ResumeMessage");
            // Also removes any FirstPrizeVisible subscription this page holds with itself as the
            // sender type.
            MessagingCenter.Unsubscribe<TournamentGameDetails>(this, "FirstPrizeVisible");

            // Called on every disappearance, which includes another page being pushed on top, not
            // only this page being removed.
            Dispose();

        }

        #endregion

        /// <summary>
        /// Builds each table row in code. Columns 0 and 9 are empty edges, and the two fixed
        /// 30-unit rows give each row a height of 60 plus its 4-unit top and bottom margins. Its
        /// bindings resolve against each item's IsPlayerSeated, TableID, Cnt, TTChips and
        /// CurrentLevel.
        /// </summary>
        DataTemplate CreateTableTemplate()
        {
            return new DataTemplate(() =>
            {
                Grid grid = new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    BackgroundColor = Color.FromHex("#212121"),
                    Margin = new Thickness(0, 4, 0, 4),
                    Padding = new Thickness(0)
                };

                // The star weights total 105, so a column gets weight/105 of the width; for
                // example, each 25-star column takes about 23.8% and each 2-star edge about 1.9%.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(8, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(8, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

                Image tableImage = new Image
                {
                    Source = "Tournamenttable",
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                // The arguments are left, right, top, bottom with exclusive right and bottom, so
                // this fills column 1 across both rows.
                grid.Children.Add(tableImage, 1, 2, 0, 2);

                Image runningImage = new Image
                {
                    Source = "RunningTurney",
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Start,
                    WidthRequest = 15,
                    HeightRequest = 15
                };
                runningImage.SetBinding(VisualElement.IsVisibleProperty, "IsPlayerSeated");
                // Shares the table image's cell; End and Start options pin the 15x15 seated marker
                // to its top-right corner.
                grid.Children.Add(runningImage, 1, 2, 0, 2);

                Label tableIdLabel = new Label
                {
                    FontSize = 10,
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Margin = new Thickness(3, 0, 0, 5)
                };
                tableIdLabel.SetBinding(Label.TextProperty, "TableID");
                // Also overlays the table image, with the table ID text centred on it.
                grid.Children.Add(tableIdLabel, 1, 2, 0, 2);

                Image profileImage = new Image
                {
                    Source = "ProfileTourney",
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                grid.Children.Add(profileImage, 2, 3, 0, 2);

                Label countLabel = new Label
                {
                    FontSize = 14,
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    Margin = new Thickness(4, 0, 0, 0)
                };
                countLabel.SetBinding(Label.TextProperty, "Cnt");
                // Spans columns 3 and 4 (weights 8+8) so the count text has room beside the
                // profile icon.
                grid.Children.Add(countLabel, 3, 5, 0, 2);

                Image chipImage = new Image
                {
                    Source = "chip",
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(0, 2, 0, -2)
                };
                // The chip icon sits in the top row only, and its 2-unit top and -2 bottom margin
                // nudge it down.
                grid.Children.Add(chipImage, 5, 6, 0, 1);

                Label chipsLabel = new Label
                {
                    FontSize = 14,
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    Margin = new Thickness(4, 2, 0, -2),
                    LineBreakMode = LineBreakMode.NoWrap
                };
                chipsLabel.SetBinding(Label.TextProperty, "TTChips");
                // The chip amount takes columns 6 and 7 of the top row, and NoWrap keeps a long
                // number on one line.
                grid.Children.Add(chipsLabel, 6, 8, 0, 1);

                Label levelLabel = new Label
                {
                    FontSize = 14,
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    Margin = new Thickness(4, -2, 0, 2),
                    LineBreakMode = LineBreakMode.NoWrap
                };
                levelLabel.SetBinding(Label.TextProperty, "CurrentLevel");
                // Starts at column 5, so the level text runs under the chip icon and across the
                // full width of the chip amount.
                grid.Children.Add(levelLabel, 5, 8, 1, 2);

                Image arrowImage = new Image
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Source = "IconrightArrow"
                };
                grid.Children.Add(arrowImage, 8, 9, 0, 2);

                return new RippleViewCell { View = grid };
            });
        }

        private void Switch_Toggled(object sender, ToggledEventArgs e)
        {
            // Flips the view model value rather than copying e.Value, so it assumes AutoTopup
            // matched the switch before the toggle.
            vmObj.AutoTopup = !vmObj.AutoTopup;
        }

        async void OnInfoTapped(object sender, System.EventArgs e)
        {
            // With no info URL it falls back to the AboutTournament text and image in a popup, and
            // shows a toast only when that text is also empty.
            if (string.IsNullOrEmpty(vmObj.TournamentInfoURL))
            {
                if (string.IsNullOrEmpty(vmObj.AboutTournament))
                {
                    await Navigation.PushPopupAsync(new ToastPage(MyResource.NewNoInformationAvailable));
                }
                else
                {
                    await Navigation.PushPopupAsync(new InformationPopUp(vmObj.AboutTournament, vmObj.AboutTournamentImage));
                }
            }
            else
            {
                string url = vmObj.TournamentInfoURL;
                bool isPlayerSeated;

                // Only a registered player can count as seated, and a null IsPlayerSeated counts
                // as not seated.
                if (vmObj.IsPlayerRegistered)
                    isPlayerSeated = vmObj.IsPlayerSeated.HasValue ? vmObj.IsPlayerSeated.Value : false;
                else
                    isPlayerSeated = false;

                if (isPlayerSeated)
                    url = string.Concat(url, vmObj.WebTokenKey);

                await Navigation.PushAsync(new TournamentInfoPage(url));
            }
        }

        async void OnMissedTapped(object sender, System.EventArgs e)
        {
            // Connectivity is checked before the request, and a missing connection shows a toast
            // instead of a failed call.
            if (UtilityFunctions.HasInternet())
            {
                try
                {
                    // A separate TournamentDayPageViewModel is created only to fetch the
                    // missed-blind details for this tournament ID.
                    TournamentDayPageViewModel vm = new TournamentDayPageViewModel();
                    MissedBlindResponseModel modelObj = await vm.GetMissedBlindDetailsAsync(vmObj.TournamentID);
                    await Navigation.PushPopupAsync(new MissedBlindPopup(modelObj, vmObj.MissedBlindCount, vmObj.TournamentID));
                }
                catch (Exception ex)
                {
                    // Any failure from the fetch or from opening the popup is shown as a toast
                    // carrying the exception message.
                    await Navigation.PushPopupAsync(new ToastPage(ex.Message, "Exclamation"));
                }
            }
            else
                await Navigation.PushPopupAsync(new ToastPage(MyResource.NewNoOrSlowInternet, "Exclamation"));
        }

        void OnBuyInTapped(object sender, System.EventArgs e)
        {
            // ICommand.Execute is called directly, so any CanExecute check the command defines is
            // not consulted here.
            vmObj.GetTournamentTableIdCommand.Execute(null);
        }

        async void OnGetChipTapped(object sender, System.EventArgs e)
        {
            // The popup opens for tournament chips, seeded with the current table's tournament
            // chip amount.
            await Navigation.PushPopupAsync(new GetChipsPopupPage(ChipType.TournamentChips, vmObj.CurrentTableTournamentChips));
        }

    }
}
