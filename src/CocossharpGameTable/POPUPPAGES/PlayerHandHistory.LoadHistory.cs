/*
 * Fills the hand-history popup from objHandHistoryList. A non-empty list shows the header labels,
 * copies the blinds and tourney id into the view model, binds the list and opens the first hand's
 * details; an empty list shows only the no-hands label.
 */
using System;
using System.Threading.Tasks;
using WelmeRa.UtilityClasses;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class PlayerHandHistory
    {
        private async Task LoadHandHistory()
        {
            try
            {
                if (objHandHistoryList.Count > 0)
                {
                    lblNoHandsPlayed.IsVisible = false;
                    lblHandNumber.IsVisible = true;
                    lblHandBlinds.IsVisible = true;
                    if (IsTourney)
                    {
                        lblTourId.IsVisible = true;
                    }
                    vm.HHCurentHandBlinds = Blinds;
                    vm.HHTourId = TourneyId;
                    HandHistoryListview.ItemsSource = objHandHistoryList;
                    // The first entry is read late-bound, so a missing HandNumber member fails at
                    // run time and falls into the catch below.
                    int handNumber = Convert.ToInt32(((dynamic)objHandHistoryList[0]).HandNumber);
                    OnHandTap(handNumber);
                }
                else
                {
                    LastHandDetails.IsVisible = false;
                    HandHistoryListGrid.IsVisible = false;
                    lblNoHandsPlayed.IsVisible = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are only traced, so labels already changed stay as they are.
                ModCommon.TraceLog(string.Format("Hand History LoadHandHistory() {0} {1}", ex.Message, ex.StackTrace));
            }
        }
    }
}
