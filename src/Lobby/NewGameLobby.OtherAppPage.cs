/*
 * Runs the game lobby page and its multi-table list. The constructor builds and themes the view,
 * pads it for the notch and the reserved bottom area, opens the "List" screen, and fills the
 * filter labels when a club is selected. LoadMultipleTableControl puts one MultiGameTableControl
 * in _lobbyMultiGameTable on first use and then sends an MTT table search.
 * GameTable_ReceievedInvoke takes the reply, moves to the main thread and passes it to
 * MultiTableControl, which gives the control either the table list or an error. The control's
 * retry event runs the load again.
 */
using Newtonsoft.Json;
using Plugin.Toast;
using Rg.Plugins.Popup.Services;
using System;
using TouchEffect.Maui.Sample.Code.Enums;
using WelmeRa.Helpers;
using WelmeRa.ServiceCalls.LoginDataReceiver;
using WelmeRa.ServiceCalls.TableNegotiatorService;
using WelmeRa.views.Lobby;
using Xamarin.Forms;
using WelmeRa.Popups;
using System.Collections.Generic;
using Rg.Plugins.Popup.Enums;
using Xamarin.Forms.Xaml;

namespace WelmeRa.Views.Lobby
{
    public partial class NewGameLobby : ContentPage
    {
        public NewGameLobby()
        {
            InitializeComponent();

            PrepareLobbyView();

            // Top padding is 35 when the phone reports a notch and 18 otherwise; the bottom keeps
            // the space UIHelpers reserves.
            _mainLayout.Padding = new Thickness(0,App.PhoneHasTopNotch() ? 35 :18,0,UIHelpers.ReservedBottomSpace());
            UIHelpers.ApplyTheme(this);

            NavigationPage.SetHasNavigationBar(this, false);
            
            SetLabelFont();
            GoTo_Screen("List");

            // The filter labels change only in club-list mode with a non-blank club name;
            // otherwise they keep their defaults.
            if (App.SelectedDralalioContentMode == DralalioContentMode.ClubList && !string.IsNullOrWhiteSpace(App.SelectedDralalioClub))
            {
                _filterOption.Text = "(Pokies) " + UIHelpers.GetGameTypeText((GameType)_currentPickingType) + " within " + App.SelectedDralalioClub;
                _lblfilterOption.Text = "(Pokies) Now picking  " + UIHelpers.GetGameTypeText((GameType)_currentPickingType) + " within " + App.SelectedDralalioClub;
                _pkVisiblity.SelectedIndex = 0;
            }

            UIHelpers.SetRetryCountByFrequency(AppSettings.SiteFrequency);
        }

        #region Online
        
        public async void LoadMultipleTableControl(bool showLoading = true)
        {
            // The catch block swallows any error, so execution always reaches the line that clears
            // this flag.
            _isRunning = true;

            // The control is created only once. Later calls reuse it, because MultiTableControl
            // reads it back as the grid's first child.
            if (_lobbyMultiGameTable.Children.Count < 1)
            {
                // Initialize Instance
                MultiGameTableControl multiTableControll = new MultiGameTableControl();
                multiTableControll.RetryLastProcessClicked += MultiTableControll_RetryLastProcessClicked;
                multiTableControll.TableClicked += MultiTableControll_TableClicked;

                _lobbyMultiGameTable.Children.Add(multiTableControll);
            }
            
            try
            {
                // Get Values
                SearchGameTableFields search = new SearchGameTableFields();
                search.UserId = App.LoggedGameUser.UserId;
                search.PartnerId = AppSettings.XXLCOMPANYID;
                search.Platform = Device.RuntimePlatform == Device.iOS ? TablePlatform.IOS : TablePlatform.Android;
                
                // For multi-Omaha and multi-7-card, the search also takes in the matching hi-lo
                // type. For other game types TableTypes stays unset.
                if(App.CurrentGameTypeIndex == (int)GameType.MultiOmaha)
                    search.TableTypes = new List<int> { (int)GameType.MultiOmaha, (int)GameType.OmahaHilo };

                if(App.CurrentGameTypeIndex == (int)GameType.Multi7Card)
                    search.TableTypes = new List<int> { (int)GameType.Multi7Card, (int)GameType.StudHilo };

                // Asks for results 1 through TourneyListLimit.
                search.Start = 1;
                search.End = AppSettings.TourneyListLimit;
                search.SortOrder = UIHelpers.GetIndexIfDefault(1, App.CurrentGameSortFilterOrderIndex);

                // Execute Search
                await ObjInvokeGameTable.Instance.InvokeGameTable(Dralalio.Models.LobbyActionType.MTT, search);
            }
            catch(Exception ex)
            {
                CrossToastPopUp.Current.ShowToastMessage("Error occurred while loading tables");
            }
            finally
            {
                // Only callers that pass showLoading get the loading indicator stopped.
                if (showLoading) _loadingIndicator.IsRunning = false;
            }

            _isRunning = false;
        }

        public void GameTable_ReceievedInvoke(GameTableMessageRequest message)
        {
            if (message == null)
                return;

            // Messages that arrive while the lobby is not the current page are dropped.
            if (!IsLobbyPage())
                return;

            Device.BeginInvokeOnMainThread(async () =>
            {
                // Only MTT replies are handled, and the match ignores case, so "mtt" and "MTT"
                // both pass.
                if (message.responseAction.ToLower().Equals(LobbyActionType.MTT.ToString().ToLower(), StringComparison.CurrentCultureIgnoreCase))
                {
                    // Show / Populate Table Data
                    MultiTableControl(message, _lobbyMultiGameTable);
                }
            });
        }

        private void MultiTableControl(GameTableMessageRequest message, Grid lobbyIdsAvailableTab)
        {
            // A reply that comes before LoadMultipleTableControl has added the control is ignored.
            if (lobbyIdsAvailableTab.Children.Count == 0)
                return;

            MultiGameTableControl multiTableControl = (MultiGameTableControl)lobbyIdsAvailableTab.Children[0];

            // Status "ok" in any case loads the data. Any other status shows the error text so the
            // user can retry.
            if (message.status.ToLower().Equals("ok".ToLower()))
            {
                // The payload is turned into a JSON string and then parsed as MyTableListResult.
                string stringifydata = message.data.ToString();
                MyTableListResult data = JsonConvert.DeserializeObject<MyTableListResult>(stringifydata);
                
                multiTableControl.MyListClubData = data;
            }
            else
                multiTableControl.RetryErrorMsg = message.error.Message;
        }

        private void MultiTableControll_TableClicked(GameTable table)
        {
        }

        private void MultiTableControll_RetryLastProcessClicked()
        {
            // Retry reloads with the default showLoading of true.
            LoadMultipleTableControl();
        }

        #endregion
    }
}
