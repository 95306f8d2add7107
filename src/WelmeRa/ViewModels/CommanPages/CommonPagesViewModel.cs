using System;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.WebCall;
using Xamarin.Forms;

namespace WelmeRa.ViewModels.CommanPages
{
    /// <summary>Binding context of the common popups.</summary>
    public class CommonPagesViewModel
    {
        /// <summary>
        /// Asks for the player's table in a running tournament and hands it, as the MTOURNAMENTSTARTED line's
        /// fields, to whoever opens tournament tables (OPENTOURNAMENTTABLE).
        /// </summary>
        public async void GetRunningTourneyData(string TournamentId)
        {
            try
            {
                var request = new TournamentFilter
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    NickName = App.objMainUserViewModel.UserEmail,
                    TourId = Convert.ToInt64(TournamentId)
                };
                var values = await WebServiceCall.GetDataFromAPI<string[]>("GetRunningTourneyData", request);
                if (values != null)
                    MessagingCenter.Send((App)Application.Current, "OPENTOURNAMENTTABLE", values);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CommonPagesViewModel-GetRunningTourneyData " + ex.Message);
            }
        }
    }
}
