/*
 * Shows a popup listing running tournaments from a shared static list, lets the user tick several,
 * and joins the ticked ones. The list view is bound to that shared list itself, so tap toggles
 * change the same objects the join handler later filters. Joining closes the popup, broadcasts a
 * loading-page message, requests data for each selected id through the view model, then pops a
 * modal page if one is open. Disappearing clears the shared list, so it must be refilled before
 * the popup is shown again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.CSharp.RuntimeBinder;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.CommanPages;

namespace WelmeRa.Views.GlobalTournaments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutoPopupTournament : PopupPage
    {
        /// <summary>
        /// Reset to false when the popup disappears; nothing in this class sets it to true.
        /// </summary>
        public bool IsPageOpen;

        private CommonPagesViewModel vm = new CommonPagesViewModel();

        public AutoPopupTournament()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                BindRunningTourneyList();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error AutoPopupTournament-OnAppearing " + ex.Message);
            }
        }

        public void BindRunningTourneyList()
        {
            try
            {
                // Binds the shared list instance itself rather than a copy, so the checked flags
                // set by taps are the ones the join handler reads.
                ActiveTourneyList.ItemsSource = ModCommon.RunningTourneyList;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error AutoPopupTournament-BindRunningTourneyList " + ex.Message);
            }
        }

        private async void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (e.Item == null)
                {
                    return;
                }
                // Read dynamically, so an item without these members throws a runtime binder
                // exception, which the catch below logs.
                dynamic item = e.Item;
                // Flips the checked flag and sets the matching tick image name, so one tap checks
                // an unchecked row and a second tap unchecks it.
                if (item.IsTourneyChecked)
                {
                    item.IsTourneyChecked = false;
                    item.TournamentCheckBoxImage = "Tourney_TickOff";
                }
                else
                {
                    item.IsTourneyChecked = true;
                    item.TournamentCheckBoxImage = "Tourney_TickOn";
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error AutoPopupTournament-Handle_ItemTapped " + ex.Message);
            }
        }

        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            ClosePopup();
        }

        private void OnBtnCancelClick(VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            ClosePopup();
        }

        private async void OnBtnJoinClick(VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // The ToList call takes a snapshot of the ids, so the loop below still has them
                // after closing the popup clears the shared list.
                List<string> selectedIds = ModCommon.RunningTourneyList
                    .Where(m => m.IsTourneyChecked)
                    .Select(m => m.TournamentId)
                    .ToList();
                // With nothing ticked, the popup stays open and a short toast is shown instead.
                if (selectedIds.Count > 0)
                {
                    ClosePopup();
                    MessagingCenter.Send<App>((App)Application.Current, "AddGameLoadingPage");
                    // Makes one data request per selected tournament id, in list order.
                    for (int index = 0; index < selectedIds.Count; index++)
                    {
                        vm.GetRunningTourneyData(selectedIds[index].ToString());
                    }
                    if (Navigation.ModalStack.Count > 0)
                    {
                        await Navigation.PopModalAsync();
                    }
                }
                else
                {
                    CustomToast.ShortMessage("Оролцохын тулд тэмцээнээ сонгоорой!");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnBtnJoinClick " + ex.Message);
            }
        }

        public void ClosePopup()
        {
            try
            {
                // Removal is only attempted while this page is on the popup stack, so a second
                // close call does nothing.
                if (PopupNavigation.Instance.PopupStack.Contains(this))
                {
                    PopupNavigation.Instance.RemovePageAsync(this, true);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error AutoPopupTournament ClosePopup " + ex.Message + ex.StackTrace);
            }
        }

        protected override void OnDisappearing()
        {
            try
            {
                base.OnDisappearing();
                IsPageOpen = false;
                // Clearing here drops this session's ticks, and any error during teardown is
                // swallowed without logging.
                ModCommon.RunningTourneyList.Clear();
            }
            catch (Exception)
            {
            }
        }
    }
}
