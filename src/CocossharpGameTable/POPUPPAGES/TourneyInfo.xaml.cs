/*
 * Shows a popup listing details of one tournament. Each time the page appears, OnSetTourneyData
 * clears the row list, awaits GetTourneyInfoData, and turns the reply plus the caller-set
 * TourneyId and MyRank into twelve label/value rows bound to TourneyInfoList. The close button
 * pops the top popup, and disappearing resets IsPageOpen.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.WebCall;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TourneyInfo : PopupPage, IDisposable
    {
        /// <summary>
        /// Cleared in OnDisappearing; nothing in this class sets it to true.
        /// </summary>
        public bool IsPageOpen = false;
        /// <summary>
        /// Must be set before the page appears, because it is both the API filter and the first
        /// row's value.
        /// </summary>
        public string TourneyId = null;
        public string MyRank = null;

        ObservableCollection<TourneyListClass> TourneyDatalist = new ObservableCollection<TourneyListClass>();

        // Flag: Has Dispose already been called?
        bool disposed = false;
        // Instantiate a SafeHandle instance.
        System.Runtime.InteropServices.SafeHandle handle = new Microsoft.Win32.SafeHandles.SafeFileHandle(IntPtr.Zero, false);

        public TourneyInfo()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            OnSetTourneyData();

        }

        public async void OnSetTourneyData()
        {
            try
            {
                // Clearing first keeps rows from piling up when the page appears again.
                TourneyDatalist.Clear();
                var getTourneyTableInfo = await GetTourneyInfoData();
                // GetTourneyInfoData returns a fresh empty object when the call or parse throws,
                // so this only skips the rows when deserialization itself yields null.
                if (getTourneyTableInfo != null)
                {
                    TourneyDatalist.Add(new TourneyListClass() { HeaderName = "Tournament ID : ", Value = TourneyId});
                    TourneyDatalist.Add(new TourneyListClass() { HeaderName = "Type : ", Value = getTourneyTableInfo.Gametype });
                    TourneyDatalist.Add(new TourneyListClass() { HeaderName = "Limit : ", Value = getTourneyTableInfo.Limit });
                    TourneyDatalist.Add(new TourneyListClass() { HeaderName = "Turn Time : ", Value = getTourneyTableInfo.MoveTime });
                    TourneyDatalist.Add(new TourneyListClass() { HeaderName = "Time Bank : ", Value = getTourneyTableInfo.BonusTime });
                    // Drops the first five characters of MyRank, e.g. "ABCDE7" shows "7". A string
                    // shorter than five throws, which the catch below logs, leaving the list
                    // empty.
                    TourneyDatalist.Add(new TourneyListClass() { HeaderName = "My Position : ", Value = (MyRank != null) ? MyRank.Substring(5) : "-" });
                    TourneyDatalist.Add(new TourneyListClass() { HeaderName = "Current Level : ", Value = getTourneyTableInfo.CurrentLevel });
                    TourneyDatalist.Add(new TourneyListClass() { HeaderName = "Next Level : ", Value = getTourneyTableInfo.NextLevel });
                    TourneyDatalist.Add(new TourneyListClass() { HeaderName = "Places Paid : ", Value = getTourneyTableInfo.CurrentPlacesPaid });
                    TourneyDatalist.Add(new TourneyListClass() { HeaderName = "Prize Pool : ", Value = getTourneyTableInfo.TotalPrize });
                    TourneyDatalist.Add(new TourneyListClass() { HeaderName = "Highest Stack : ", Value = getTourneyTableInfo.LargestStack });
                    TourneyDatalist.Add(new TourneyListClass() { HeaderName = "Average Stack : ", Value = getTourneyTableInfo.AverageStack });

                    // Reassigning the same collection is harmless; rows added later would still
                    // show through ObservableCollection notifications.
                    TourneyInfoList.ItemsSource = TourneyDatalist;
                }
            }
            catch (Exception ex)
            {
                // The method is async void, so this catch is the only place its exceptions are
                // handled.
                ModCommon.TraceLog($"Hand TourneyInfo OnSetTourneyData() {ex.Message} {ex.StackTrace}");
            }

        }

        private async Task<GetTourneyData> GetTourneyInfoData()
        {
            // Starts as an empty object so a failed call or parse still returns a non-null value.
            GetTourneyData ObjTourneyInfo = new GetTourneyData();
            try
            {
                TourneyLobbyFilter strFilter = new TourneyLobbyFilter()
                {
                    TourId = TourneyId
                };
                // Sends a filter that carries only the tournament id to the "GetTourneyInfoData"
                // endpoint, then parses the JSON text it returns.
                string response = await WebServiceCall.GetDataFromAPI("GetTourneyInfoData", strFilter);
                ObjTourneyInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<GetTourneyData>(response);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TourneyInfo-GetTourneyInfoData " + ex.Message);
            }
            return ObjTourneyInfo;
        }


        void OnBtnClosePopup(object sender, EventArgs args)
        {
            // Pops only when the popup stack holds something. The pop is not awaited, so the
            // handler returns before the animation ends.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                PopupNavigation.Instance.PopAsync(true);
            }
        }


        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning false leaves the back press unhandled here, so the default back handling
            // proceeds.
            return false;
        }

        // Use C# destructor syntax for finalization code.
        ~TourneyInfo()
        {
            Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes repeat calls do nothing.
            if (disposed)
                return;

            if (disposing)
            {
                // This handle wraps IntPtr.Zero with ownsHandle false, so disposing it frees no
                // native resource.
                handle.Dispose();
            }

            disposed = true;
        }
    }
}
