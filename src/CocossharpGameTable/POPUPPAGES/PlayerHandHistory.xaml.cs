/*
 * Shows a player's hand history in a popup with two views: a list of hands and the rounds of one
 * chosen hand. On appearing, the page calls LoadHandHistory and, if objHandHistoryList then holds
 * any hands, opens on the detail view. The two image buttons then swap between the views. Tapping
 * a hand passes its number to OnHandTap, which fetches that hand from the web API and binds its
 * status rows, number and start date through the shared view model. Closing clears both list
 * sources and raises PopupClose.
 */
using Plugin.Settings;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using TouchEffect.EventArgs;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.WebCall;
using Xamarin.Forms.Xaml;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using WelmeRa.ViewModels.GameTables;
using Newtonsoft.Json;
using WelmeRa.ViewModels;
using Xamarin.Forms;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayerHandHistory : PopupPage, IDisposable
    {
        /// <summary>
        /// Read in OnAppearing right after LoadHandHistory; a count above zero decides that the
        /// page opens on the detail view.
        /// </summary>
        public ObservableCollection<object> objHandHistoryList;

        public event PopupCloseDelegate PopupClose;
        public event PopupCommandDelegate PopupCommand;

        public bool IsPageOpen;
        /// <summary>
        /// Chooses the endpoint OnHandTap uses; when true, TourneyId is also sent and must parse as
        /// an integer.
        /// </summary>
        public bool IsTourney = false;


        public string Blinds = "";
        /// <summary>
        /// Kept as strings and converted with Convert.ToInt32 at each fetch; a value that does not
        /// parse throws there, is logged, and the fetch yields an empty HandHistoryDetails.
        /// </summary>
        public string HandGameId = "";
        public string TourneyId = "";
        GameTablePopupViewModel vm = new GameTablePopupViewModel();

        /// <summary>
        /// Holds the result of the latest OnHandTap; each tap replaces it.
        /// </summary>
        HandHistoryDetails HandData;
        bool disposed;
        /// <summary>
        /// Released in Dispose(true); it wraps IntPtr.Zero with ownsHandle false, so disposing it
        /// closes no OS handle.
        /// </summary>
        SafeHandle handle = new SafeFileHandle(IntPtr.Zero, false);

        public PlayerHandHistory()
        {
            // Set before the binding context so bound controls show hand number 0 until a hand is
            // tapped.
            vm.HHCurentHandNo = "0";
            this.BindingContext = vm;
            InitializeComponent();
            // The rows are the code's own templates: a round of the hand with its actions, and a hand of the list.
            LastHandDetailsListView.ItemTemplate = new DataTemplate(new RoundItemTemplate { root = this }.LoadDataTemplate);
            HandHistoryListview.ItemTemplate = new DataTemplate(CreateHandHistoryCell);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {

                // The header labels are hidden again on every appearance.
                lblHandNumber.IsVisible = false;
                lblHandBlinds.IsVisible = false;
                lblTourId.IsVisible = false;
                LoadHandHistory();
                // If the list is still null this throws, the catch logs it, and the views stay as
                // the XAML set them; with no hands, the detail view is not forced on.
                if (objHandHistoryList.Count > 0)
                {
                    OnClickReturnImage.IsVisible = false;
                    HandHistoryListGrid.IsVisible = false;
                    LastHandDetails.IsVisible = true;
                    OnClickHandHistoryImage.IsVisible = true;

                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(string.Format("Hand History OnAppearing() {0} {1}", ex.Message, ex.StackTrace));

            }
        }

        public void ShowLoder(Boolean IsShow)
        {
            try {
                if (IsShow)
                {
                    PageLoader.IsVisible = true;

                }
                else
                {
                    PageLoader.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Hand History-ShowLoder " + ex.Message);

            }
        }
        /// <summary>
        /// Switches to the list view; OnClickReturn does the reverse, so after either call one
        /// panel and its matching toggle image are shown.
        /// </summary>
        void OnClickHandHistory(VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {
                LastHandDetails.IsVisible = false;
                HandHistoryListGrid.IsVisible = true;
                OnClickHandHistoryImage.IsVisible = false;
                OnClickReturnImage.IsVisible = true;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(string.Format("Hand History OnClickHandHistory() {0} {1}", ex.Message, ex.StackTrace));
            }
        }

        void OnClickReturn(VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {

                LastHandDetails.IsVisible = true;
                OnClickHandHistoryImage.IsVisible = true;
                HandHistoryListGrid.IsVisible = false;
                OnClickReturnImage.IsVisible = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(string.Format("Hand History OnClickReturn() {0} {1}", ex.Message, ex.StackTrace));
            }
        }

        void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    // Pops whichever popup is on top of the stack without awaiting it; the count
                    // check skips the call when no popup is open.
                    PopupNavigation.Instance.PopAsync(true);

                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(string.Format("Hand History OnBtnClosePopup() {0} {1}", ex.Message, ex.StackTrace));
            }
        }

        void HandHistoryListview_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            try
            {
                // The item is read dynamically, so any row type with a HandNumber member works;
                // for example HandNumber "42" or 42 both give 42. A missing member or non-numeric
                // value throws and is only logged.
                dynamic item = e.Item;
                int CurrentHandNo = Convert.ToInt32(item.HandNumber);
                OnHandTap(CurrentHandNo);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(string.Format("Hand History HandHistoryListview_ItemTapped() {0} {1}", ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Being async void, callers cannot await it, so every failure is caught here and the
        /// loader is hidden on both the success and the error path.
        /// </summary>
        public async void OnHandTap(int CurrentHandNo)
        {
            try
            {
                ShowLoder(true);
                if(!IsTourney)
                    HandData = await GetHandData(CurrentHandNo);
                else
                    HandData = await GetTourneyHandData(CurrentHandNo);

                // A null result or null status list leaves the previous rows and start date in
                // place, yet the detail view below is still shown.
                if (HandData?.ObjGamestatus != null)
                {
                    // ToList hands the list view a new list rather than the model's own
                    // collection.
                    LastHandDetailsListView.ItemsSource = HandData.ObjGamestatus.ToList();
                    if (HandData.ObjGamestatus.Count > 0)
                    {
                        // Only the status rows whose ActionValues is empty are used as date
                        // sources, and the first of them in server order becomes the hand's start
                        // date. If no row matches, the hand has no start date.
                        var Hdate = HandData.ObjGamestatus.Where(x => x.ActionValues == "").Select(x => x.TransDate).ToList();
                        vm.HHCurentHandNo = Convert.ToString(CurrentHandNo);
                        vm.HHCurentHandStartDate = Hdate.FirstOrDefault();

                    }
                }
                LastHandDetails.IsVisible = true;
                HandHistoryListGrid.IsVisible = false;
                OnClickHandHistoryImage.IsVisible = true;
                OnClickReturnImage.IsVisible = false;
                ShowLoder(false);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(string.Format("Hand History OnHandTap() {0} {1}", ex.Message, ex.StackTrace));
                ShowLoder(false);
            }
        }

        /// <summary>
        /// Any failure in the id conversion, the API call or JSON parsing is logged, and the new
        /// empty HandHistoryDetails is returned instead of an exception.
        /// </summary>
        async Task<HandHistoryDetails> GetHandData(int HandNumber)
        {
            HandHistoryDetails ObjHandData = new HandHistoryDetails();
            try
            {
                HandHistoryFilter HandFilter = new HandHistoryFilter();
                HandFilter.HandId = HandNumber;
                HandFilter.GameId =Convert.ToInt32(HandGameId);
                var HandHistorydata = await WebServiceCall.GetDataFromAPI("GetHandDetailsData", HandFilter);
                ObjHandData = JsonConvert.DeserializeObject<HandHistoryDetails>(HandHistorydata);

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HandHistory-GetHandData " + ex.Message);


            }
            return ObjHandData;

        }

        /// <summary>
        /// Works like GetHandData but calls the tournament endpoint and also sends TournamentId
        /// parsed from TourneyId.
        /// </summary>
        async Task<HandHistoryDetails> GetTourneyHandData(int HandNumber)
        {
            HandHistoryDetails ObjHandData = new HandHistoryDetails();
            try
            {
                HandHistoryFilter HandFilter = new HandHistoryFilter();
                HandFilter.HandId = HandNumber;
                HandFilter.GameId = Convert.ToInt32(HandGameId);
                HandFilter.TournamentId = Convert.ToInt32(TourneyId);
                var HandHistorydata = await WebServiceCall.GetDataFromAPI("GetTourneyHandDetailsData", HandFilter);
                ObjHandData = JsonConvert.DeserializeObject<HandHistoryDetails>(HandHistorydata);

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HandHistory-GetTourneyHandData " + ex.Message);


            }
            return ObjHandData;

        }

        protected override void OnDisappearing()
        {
            try
            {
                base.OnDisappearing();
                // IsPageOpen is cleared and both sources are emptied before PopupClose fires, so
                // subscribers see the page already marked closed.
                IsPageOpen = false;
                LastHandDetailsListView.ItemsSource = null;
                HandHistoryListview.ItemsSource = null;
                PopupClose?.Invoke();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(string.Format("Hand History OnDisappearing() {0} {1}", ex.Message, ex.StackTrace));
            }
        }

        protected override bool OnBackButtonPressed()
        {
            return false;
        }

        #region Implement IDisposable

        /// <summary>
        /// Routes to the public Dispose, which runs the shared cleanup once and suppresses further
        /// finalization.
        /// </summary>
        ~PlayerHandHistory()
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
            // The flag turns every call after the first into a no-op.
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                handle.Dispose();
            }

            disposed = true;
        }
        #endregion
    }
}
