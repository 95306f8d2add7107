/*
 * Drives part of the game-table page: it turns on location tracking and sends position changes to
 * the table server, dims community cards that are not in the winning hand, and reacts to taps from
 * the player menu, chat button, sponsor logo, bottom menu and lobby button. Server traffic goes
 * through the view model's socket client, whose SendCommand takes tab-separated text lines ending
 * in a newline. Popups are pushed on the Rg popup navigation stack. Each popup has an IsPageOpen
 * flag that is set before the push, so a repeated tap does not push a second copy. Every handler
 * catches its own exceptions, and all but the lobby handler write them to the trace log.
 */
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.GameTables;
using WelmeRa.Views.Cashier;
using WelmeRa.Views.CommanPages;
using Application = Xamarin.Forms.Application;

namespace WelmeRa.Views.GameTables
{
    public partial class GameTable : ContentPage, IDisposable
    {
        /// <summary>
        /// Asks for location permission where needed, turns on GPS through the platform
        /// IGPSPermission service, starts listening, and then returns whether the geolocator is
        /// listening. The result is read after the catch as well. A failure part way through
        /// therefore shows up as false, unless listening was already running from an earlier call.
        /// </summary>
        public async Task<bool> SetGPSOn()
        {
            try
            {
                // The current status is read first, so the permission prompt appears only when
                // location is not yet granted.
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Location);
                // Only Android and iOS are handled. On any other platform nothing is requested or
                // started, and the method just reports the current listening state.
                if (Device.RuntimePlatform == "Android")
                {
                    if (status != PermissionStatus.Granted)
                    {
                        // The request returns a dictionary keyed by permission. Its Location entry
                        // replaces the earlier status, so the checks below see the user's answer.
                        var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Location);
                        status = results[Permission.Location];
                    }

                    // On Android, GPS is enabled and listening begins only when permission is
                    // granted and a platform service is registered. A denial leaves listening off,
                    // and the method returns false unless listening was already on.
                    if (status == PermissionStatus.Granted)
                    {
                        IGPSPermission oPer = DependencyService.Get<IGPSPermission>();
                        if (oPer != null)
                        {
                            oPer.EnableGPS();
                            await StartListening();
                        }
                    }
                }
                else if (Device.RuntimePlatform == "iOS")
                {
                    if (status != PermissionStatus.Granted)
                    {
                        // The rationale result is awaited but not used, so the request below is
                        // made whatever it returns.
                        await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Location);
                        var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Location);
                        status = results[Permission.Location];
                    }

                    // A granted status on iOS goes straight to listening and does not call the
                    // platform GPS service.
                    if (status == PermissionStatus.Granted)
                    {
                        await StartListening();
                    }
                    else
                    {
                        // When iOS permission is still not granted, GPS is enabled through the
                        // platform service if one is registered, and listening is attempted
                        // anyway. Any exception from that attempt is caught and logged inside
                        // StartListening, not here.
                        IGPSPermission oPer = DependencyService.Get<IGPSPermission>();
                        if (oPer != null)
                        {
                            oPer.EnableGPS();
                        }
                        await StartListening();
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SetGPSOn " + ex.Message + ex.StackTrace);
            }
            // This is read outside the try, so it reports the geolocator state even after a caught
            // exception.
            return CrossGeolocator.Current.IsListening;
        }
        /// <summary>
        /// Starts position updates with a minimum interval of 10 seconds, a minimum distance of 2
        /// and heading included, then subscribes the handler that forwards each position to the
        /// server.
        /// </summary>
        private async Task StartListening()
        {
            try
            {
                // Background updates are allowed and automatic pausing is off, so updates can keep
                // arriving while the app is not in front. Deferral is set to 1 metre and 1 second.
                await CrossGeolocator.Current.StartListeningAsync(TimeSpan.FromSeconds(10), 2, true, new ListenerSettings
                {
                    ActivityType = ActivityType.AutomotiveNavigation,
                    AllowBackgroundUpdates = true,
                    DeferLocationUpdates = true,
                    DeferralDistanceMeters = 1,
                    DeferralTime = TimeSpan.FromSeconds(1),
                    ListenForSignificantChanges = true,
                    PauseLocationUpdatesAutomatically = false
                });

                // The handler is attached only after StartListeningAsync completes. If that call
                // throws, control jumps to the catch and no handler is attached.
                CrossGeolocator.Current.PositionChanged += Current_PositionChanged;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTableLayer -  StartListening " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Forwards each new device position to the table server as a GEOLOCAITON command. For
        /// example, latitude 12.5 and longitude -3.25 produce the text GEOLOCAITON, tab, 12.5, tab,
        /// -3.25 and a newline.
        /// </summary>
        private void Current_PositionChanged(object sender, PositionEventArgs e)
        {
            try
            {
                Position position = e.Position;
                // When the socket client has no SendCommand, the position is dropped without any
                // message.
                if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                {
                    // The server command is tab-separated and ends with a newline. Latitude and
                    // longitude use the invariant culture, so the decimal separator is always a dot
                    // whatever the device locale.
                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("GEOLOCAITON\t{0}\t{1}\n", position.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture), position.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTableLayer -  Current_PositionChanged " + ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Reads five deck indexes from the third field of a server command and converts each one
        /// to a card image source through GetDeckCard. It then sets the highlight image on every
        /// community card whose source matches none of those five. Cards that are part of the
        /// winning five keep their faces, so the hand stands out on the board. When IsRITTable is
        /// set, the TableRITCard row is checked the same way against the same five cards.
        /// </summary>
        public void SetWinningCards(string[] cmdArray)
        {
            try
            {
                // The field is trimmed and split on single spaces, so "3 17 22 40 51" gives five
                // indexes and any entries after the fifth are ignored. A double space gives an
                // empty entry, and Convert.ToInt32 throws on it. Fewer than five entries throws
                // when indexing. In both cases the catch logs the error before any card has been
                // changed.
                string[] winningCardIndexes = cmdArray[2].Trim().Split(new char[] { ' ' });
                string winningCard1 = ModCommon.GetDeckCard(Convert.ToInt32(winningCardIndexes[0]));
                string winningCard2 = ModCommon.GetDeckCard(Convert.ToInt32(winningCardIndexes[1]));
                string winningCard3 = ModCommon.GetDeckCard(Convert.ToInt32(winningCardIndexes[2]));
                string winningCard4 = ModCommon.GetDeckCard(Convert.ToInt32(winningCardIndexes[3]));
                string winningCard5 = ModCommon.GetDeckCard(Convert.ToInt32(winningCardIndexes[4]));

                // A table card is dimmed only when its CardSource differs from all five winning
                // cards. The match compares image-source strings, not card values.
                if (TableCard1.CardSource != winningCard1 && TableCard1.CardSource != winningCard2 && TableCard1.CardSource != winningCard3 && TableCard1.CardSource != winningCard4 && TableCard1.CardSource != winningCard5)
                {
                    TableCard1.SetCardValue(GameCardValues.HIGHLIGHTIMAGE);
                }
                if (TableCard2.CardSource != winningCard1 && TableCard2.CardSource != winningCard2 && TableCard2.CardSource != winningCard3 && TableCard2.CardSource != winningCard4 && TableCard2.CardSource != winningCard5)
                {
                    TableCard2.SetCardValue(GameCardValues.HIGHLIGHTIMAGE);
                }
                if (TableCard3.CardSource != winningCard1 && TableCard3.CardSource != winningCard2 && TableCard3.CardSource != winningCard3 && TableCard3.CardSource != winningCard4 && TableCard3.CardSource != winningCard5)
                {
                    TableCard3.SetCardValue(GameCardValues.HIGHLIGHTIMAGE);
                }
                if (TableCard4.CardSource != winningCard1 && TableCard4.CardSource != winningCard2 && TableCard4.CardSource != winningCard3 && TableCard4.CardSource != winningCard4 && TableCard4.CardSource != winningCard5)
                {
                    TableCard4.SetCardValue(GameCardValues.HIGHLIGHTIMAGE);
                }
                if (TableCard5.CardSource != winningCard1 && TableCard5.CardSource != winningCard2 && TableCard5.CardSource != winningCard3 && TableCard5.CardSource != winningCard4 && TableCard5.CardSource != winningCard5)
                {
                    TableCard5.SetCardValue(GameCardValues.HIGHLIGHTIMAGE);
                }


                // The TableRITCard row is examined only when IsRITTable is true. Otherwise those
                // cards keep whatever they show.
                if (IsRITTable)
                {
                    if (TableRITCard1.CardSource != winningCard1 && TableRITCard1.CardSource != winningCard2 && TableRITCard1.CardSource != winningCard3 && TableRITCard1.CardSource != winningCard4 && TableRITCard1.CardSource != winningCard5)
                    {
                        TableRITCard1.SetCardValue(GameCardValues.HIGHLIGHTIMAGE);
                    }
                    if (TableRITCard2.CardSource != winningCard1 && TableRITCard2.CardSource != winningCard2 && TableRITCard2.CardSource != winningCard3 && TableRITCard2.CardSource != winningCard4 && TableRITCard2.CardSource != winningCard5)
                    {
                        TableRITCard2.SetCardValue(GameCardValues.HIGHLIGHTIMAGE);
                    }
                    if (TableRITCard3.CardSource != winningCard1 && TableRITCard3.CardSource != winningCard2 && TableRITCard3.CardSource != winningCard3 && TableRITCard3.CardSource != winningCard4 && TableRITCard3.CardSource != winningCard5)
                    {
                        TableRITCard3.SetCardValue(GameCardValues.HIGHLIGHTIMAGE);
                    }
                    if (TableRITCard4.CardSource != winningCard1 && TableRITCard4.CardSource != winningCard2 && TableRITCard4.CardSource != winningCard3 && TableRITCard4.CardSource != winningCard4 && TableRITCard4.CardSource != winningCard5)
                    {
                        TableRITCard4.SetCardValue(GameCardValues.HIGHLIGHTIMAGE);
                    }
                    if (TableRITCard5.CardSource != winningCard1 && TableRITCard5.CardSource != winningCard2 && TableRITCard5.CardSource != winningCard3 && TableRITCard5.CardSource != winningCard4 && TableRITCard5.CardSource != winningCard5)
                    {
                        TableRITCard5.SetCardValue(GameCardValues.HIGHLIGHTIMAGE);
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTable - SetWinningCards " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens the chat popup only while the game table is open and the chat is not already
        /// showing.
        /// </summary>
        async void OnChatPopupClick()
        {
            try
            {
                if (ModCommon.IsGameTableOpen)
                {
                    if (!ObjChatBox.IsPageOpen)
                    {
                        // The flag is set before the await, so a second tap during the push is
                        // ignored.
                        ObjChatBox.IsPageOpen = true;
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(ObjChatBox);
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnChatPopupClick " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Dispatches a player-menu action name to its handler. Unknown names and SliderOpen do
        /// nothing. Most branches hide the menu with ShowMenuControl(false). The INFO and CASHIER
        /// branches return early for play-money users, which also skips hiding the menu.
        /// </summary>
        async void PlayerMenuControl_OnClicked(string ActionType)
        {
            try
            {
                switch (ActionType)
                {
                    case "SETTINGS":
                        {
                            if (ModCommon.IsGameTableOpen)
                            {
                                if (!ObjTableSettingPopup.IsPageOpen)
                                {
                                    ObjTableSettingPopup.IsPageOpen = true;
                                    // This push is not awaited, so ShowMenuControl(false) runs as
                                    // soon as the push has started.
                                    Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(ObjTableSettingPopup);
                                    ShowMenuControl(false);
                                }
                            }
                        }
                        break;
                    // On a cash table, a seated player gets the credit popup. It is prefilled with
                    // the table limits, the balance for the table's money type, the chips already
                    // at the seat, the seat number and the big blind. On a tourney table, a REBUY
                    // request is sent instead.
                    case "CREDIT":
                        {
                            ShowMenuControl(false);
                            if (IsTourney == false)
                            {
                                // A MySeatNo above zero means the player holds a seat. Otherwise a
                                // short toast is shown and nothing is opened.
                                if (objGameTablesViewModel.MySeatNo > 0)
                                {
                                    CreditPopupManually = true;
                                    ObjCreditData.Min_Limit = Convert.ToDouble(objTable.Min_Limit);
                                    ObjCreditData.Max_Limit = Convert.ToDouble(objTable.Max_Limit);
                                    // A MoneyType of "R" uses the PlayerChip balance, and any
                                    // other value uses PlayerPlayChip.
                                    ObjCreditData.Credit = objGameTablesViewModel.MoneyType == "R" ? App.objMainUserViewModel.PlayerChip : App.objMainUserViewModel.PlayerPlayChip;
                                    ObjCreditData.IsManually = CreditPopupManually;
                                    ObjCreditData.TableCredit = GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerCredit;
                                    ObjCreditData.SeatNo = objGameTablesViewModel.MySeatNo;
                                    ObjCreditData.BigBlind = objGameTablesViewModel.BigBlind;
                                    OpenCreditPopup(ObjCreditData, false, 30);
                                }
                                else
                                {
                                    CustomToast.ShortMessage("Эхлээд ширээнд суу");
                                }
                            }
                            else
                            {
                                if (objGameTablesViewModel.MySeatNo > 0)
                                {
                                    string SendCommand = "";
                                    // IsRebuy2 chooses the last field: REBUY, Y, 2 when it is set,
                                    // and REBUY, Y, 1 otherwise.
                                    if (slideUp.IsRebuy2)
                                        SendCommand += "REBUY\tY\t2\n";
                                    else
                                        SendCommand += "REBUY\tY\t1\n";

                                    // One of the two REBUY lines has always been appended, so only
                                    // the socket check can stop the send. IsActiveThreshold(false)
                                    // is called only after a send.
                                    if (SendCommand != "" && objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                                    {
                                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(SendCommand);
                                        PlayerMenuControl.IsActiveThreshold(false);
                                    }
                                }
                            }
                        }
                        break;
                    case "HANDHISTORY":
                        {
                            if (ModCommon.IsGameTableOpen)
                            {
                                {
                                    // Hand history is offered only when MoneyType is "R". For
                                    // other money types the tap does nothing and the menu stays
                                    // open.
                                    if (objGameTablesViewModel.MoneyType == "R")
                                    {
                                        if (!ObjPlayerHandHistory.IsPageOpen)
                                        {
                                            ObjPlayerHandHistory.IsPageOpen = true;
                                            ObjPlayerHandHistory.IsTourney = IsTourney;
                                            ObjPlayerHandHistory.HandGameId = objGameTablesViewModel.GameID;
                                            // Non-tourney tables pass "0" as the tourney id.
                                            ObjPlayerHandHistory.TourneyId = IsTourney ? objGameTablesViewModel.TourneyID : "0";
                                            // The popup gets at most the 20 highest HandNumber
                                            // entries, newest first, in a new
                                            // ObservableCollection.
                                            var handHistory = new ObservableCollection<Object>(tablePlayerHandList.OrderByDescending(x => x.HandNumber).Take(20).ToList());
                                            ObjPlayerHandHistory.objHandHistoryList = handHistory;
                                            ObjPlayerHandHistory.Blinds = objGameTablesViewModel.Blinds;
                                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(ObjPlayerHandHistory);
                                            ShowMenuControl(false);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    // Toggles sit-out for the seated player. From the SITOUT state it asks to come
                    // back, and from any other state it asks to sit out. Both commands carry the
                    // user email and the table id.
                    case "SITOUT":
                        {
                            ShowMenuControl(false);
                            if (objGameTablesViewModel.MySeatNo > 0)
                            {
                                if (GetPlayerView(objGameTablesViewModel.MySeatNo).PlayerControlState == PlayerState.SITOUT)
                                {
                                    // The seat credit must be strictly above the big blind to
                                    // return. For example, credit 2 with a big blind of 2 fails
                                    // this check, so a cash-table player sees a toast and a
                                    // tourney player sees nothing.
                                    if (GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerCredit > objGameTablesViewModel.BigBlind)
                                    {
                                        if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                                        {
                                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("BACK\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, objGameTablesViewModel.tableid));
                                        }

                                    }
                                    else
                                    {
                                        if (!IsTourney)
                                        {
                                            CustomToast.ShortMessage("Таны чип дууссан тул тоглоомд нэгдэхийн тулд дахин ачаална уу.");
                                        }
                                    }
                                }
                                else
                                {
                                    // A hole card that is neither null nor blank means the player
                                    // holds cards in the current hand. A long toast is shown at
                                    // the bottom before the SITOUT command is sent.
                                    if (ObjPlayerCards.PlayerCard1 != GameTableCard.BLANKIMAGE && ObjPlayerCards.PlayerCard1 != null)
                                    {
                                        CustomToast.LongMessageBottom("Та дараагийн гараас сууна.");
                                    }
                                    if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                                    {
                                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("SITOUT\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, objGameTablesViewModel.tableid));
                                    }
                                }
                            }
                            else
                            {
                                CustomToast.ShortMessage("Эхлээд ширээнд суу");
                            }
                        }
                        break;
                    case "INFO":
                        {
                            // The return leaves the whole method, so play-money users get no popup
                            // and the menu is not hidden.
                            if (ModCommon.IsPlayMoneyUser)
                                return;

                            if (ModCommon.IsGameTableOpen)
                            {
                                if (!IsTourney)
                                {
                                    if (!ObjgameTableInfoPopup.IsPageOpen)
                                    {
                                        ObjgameTableInfoPopup.IsPageOpen = true;
                                        ObjgameTableInfoPopup.tableid = objGameTablesViewModel.tableid;
                                        ObjgameTableInfoPopup.TableName = objGameTablesViewModel.TableName;
                                        ObjgameTableInfoPopup.Min_Limit = objGameTablesViewModel.Min_Limit;
                                        ObjgameTableInfoPopup.Max_Limit = objGameTablesViewModel.Max_Limit;
                                        ObjgameTableInfoPopup.Rake = objGameTablesViewModel.RPercent;
                                        ObjgameTableInfoPopup.ShowGameLimit = objGameTablesViewModel.StakeType;
                                        ObjgameTableInfoPopup.RakeCap = objGameTablesViewModel.MRake;
                                        ObjgameTableInfoPopup.ShowGameType = objGameTablesViewModel.ShowGameType;
                                        // RITStatus depends on both IsForceFullyRIT and GameID.
                                        // Games 13, 14, 19, 24 and 26 show "Yes (Mandetory)" when
                                        // forced and "Yes (Optional)" when not. Every other GameID
                                        // shows "No".
                                        if (objGameTablesViewModel.IsForceFullyRIT)
                                        {
                                            if (objGameTablesViewModel.GameID == "13" || objGameTablesViewModel.GameID == "14" || objGameTablesViewModel.GameID == "19" || objGameTablesViewModel.GameID == "24" || objGameTablesViewModel.GameID == "26")
                                                ObjgameTableInfoPopup.RITStatus = "Yes (Mandetory)";
                                            else
                                                ObjgameTableInfoPopup.RITStatus = "No";
                                        }
                                        else if (!objGameTablesViewModel.IsForceFullyRIT)
                                        {
                                            if (objGameTablesViewModel.GameID == "13" || objGameTablesViewModel.GameID == "14" || objGameTablesViewModel.GameID == "19" || objGameTablesViewModel.GameID == "24" || objGameTablesViewModel.GameID == "26")
                                                ObjgameTableInfoPopup.RITStatus = "Yes (Optional)";
                                            else
                                                ObjgameTableInfoPopup.RITStatus = "No";
                                        }
                                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(ObjgameTableInfoPopup);
                                    }
                                }
                                else
                                {
                                    // Tourney tables show the tourney info popup with the tourney
                                    // id and the player's rank instead of the table info.
                                    if (!ObjTourneyInfo.IsPageOpen)
                                    {
                                        ObjTourneyInfo.IsPageOpen = true;
                                        ObjTourneyInfo.TourneyId = objGameTablesViewModel.TourneyID;
                                        ObjTourneyInfo.MyRank = objGameTablesViewModel.MyRank;
                                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(ObjTourneyInfo);
                                    }
                                }
                                ShowMenuControl(false);
                            }
                        }
                        break;
                    case "CASHIER":
                        {
                            // Play-money users leave the method here without opening the cashier
                            // or hiding the menu.
                            if (ModCommon.IsPlayMoneyUser)
                                return;

                            // The Count test comes first, and the OR short-circuits, so Last() is
                            // never called on an empty modal stack. A new CashierHomePage is
                            // pushed unless one is already on top.
                            if (!(Navigation.ModalStack.Count > 0) ||
                            Navigation.ModalStack.Last().GetType() != typeof(CashierHomePage))
                            {
                                App.objMainUserViewModel.isBackBtnVisible = true;
                                await Navigation.PushModalAsync(new CashierHomePage("DASHBOARD"));
                            }

                            ShowMenuControl(false);
                        }
                        break;
                    case "STATS":
                        {
                            if (ModCommon.IsGameTableOpen)
                            {
                                // Cash tables show the realtime results popup with the seated and
                                // watching player lists. Tourney tables show the running-tourney
                                // popup.
                                if (!IsTourney)
                                {
                                    if (!ObjplayerRealtimeResult.IsPageOpen)
                                    {
                                        ObjplayerRealtimeResult.IsPageOpen = true;
                                        ObjplayerRealtimeResult.objPlayerList = tablePlayerList;
                                        ObjplayerRealtimeResult.objWatcherPlayerList = tableWatcherList;
                                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(ObjplayerRealtimeResult);
                                    }
                                }
                                else
                                {
                                    if (!ObjrunningTourneyInfo.IsPageOpen)
                                    {
                                        ObjrunningTourneyInfo.IsPageOpen = true;
                                        // A TourneyID that is not numeric makes Convert.ToInt32
                                        // throw. The catch logs it after IsPageOpen has already
                                        // been set to true.
                                        ObjrunningTourneyInfo.TourID = Convert.ToInt32(objGameTablesViewModel.TourneyID);
                                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(ObjrunningTourneyInfo);
                                    }
                                }
                                ShowMenuControl(false);
                            }
                        }
                        break;
                    case "VISUALIZER":
                        {
                            // This branch hides the menu through the control itself rather than
                            // ShowMenuControl.
                            PlayerMenuControl.ShowHideMenuControl(false, ActionControl.IsPlayerSitout);
                            // Broadcasts OPENVISUALIZERFILTER on the App with "1", the table id,
                            // the session id and the game id. Whatever subscribed to that message
                            // opens the visualizer.
                            MessagingCenter.Send((App)Application.Current, "OPENVISUALIZERFILTER", new string[] { "1", objGameTablesViewModel.tableid, objGameTablesViewModel.SessionID.ToString(), objGameTablesViewModel.GameID });
                        }
                        break;
                    // SliderOpen is accepted but has no effect here.
                    case "SliderOpen":
                        break;
                    case "SliderClose":
                        {
                            // SliderClose only hides the menu.
                            ShowMenuControl(false);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PlayerMenuControl_OnClicked " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens the sponsor link in a ProfileWebView popup when sponsors are enabled and the link
        /// is not empty.
        /// </summary>
        void OnSponserLogoTapped()
        {
            try
            {
                if (SettingsImplementationChanges.IsEnableSponsor == true)
                {
                    if (objGameTablesViewModel.SponserLink != "")
                    {
                        // While a web view is still marked open, the tap is ignored. Otherwise a
                        // new ProfileWebView replaces the stored reference on every tap.
                        if (ObjWebView != null && ObjWebView.IsPageOpen == true)
                        {
                            return;
                        }
                        ObjWebView = new ProfileWebView(objGameTablesViewModel.SponserLink);
                        ObjWebView.IsPageOpen = true;
                        Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(ObjWebView);
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnSponserLogoTapped " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Tapping the bottom-menu background sends the tourney settings command and then closes
        /// the menu.
        /// </summary>
        void OnBottomMenuBGTapped()
        {
            try
            {
                SendTourenySettingsCommand();
                ShowBottomMenuAnimation(false);
            }
            catch (Exception ex)
            {
                // The menu is closed in the catch as well, so a failing send does not leave it
                // open.
                ShowBottomMenuAnimation(false);
                ModCommon.TraceLog("Error GameTable OnBottomMenuBGTapped " + ex.Message + ex.StackTrace);
            }
        }

        //SliderOpenClose
        void SliderOpenClose()
        {
            // Toggles the player menu from PlayerMenuControl.IsVisible: a hidden menu is shown and
            // a visible one is hidden. ActionControl.IsPlayerSitout is passed along both times.
            try
            {
                if (PlayerMenuControl.IsVisible == false)
                {
                    ShowMenuControl(true);
                    PlayerMenuControl.ShowHideMenuControl(true, ActionControl.IsPlayerSitout);
                }
                else
                {
                    ShowMenuControl(false);
                    PlayerMenuControl.ShowHideMenuControl(false, ActionControl.IsPlayerSitout);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SliderOpenClose " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Sends ShowTableGameTable with false through MessagingCenter to leave the table view.
        /// </summary>
        void LobbyClicked(object sender, EventArgs args)
        {
            try
            {
                // Players without a seat always leave. A seated player is held back with a long
                // toast while PlayerActionButton is visible.
                if (objGameTablesViewModel.MySeatNo > 0)
                {
                    if (PlayerActionButton.IsVisible == true)
                    {
                        CustomToast.LongMessage("Ширээнээс гарахын өмнө арга хэмжээ авна уу");
                    }
                    else
                    {
                        Xamarin.Forms.MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "ShowTableGameTable", false);
                    }
                }
                else
                {
                    Xamarin.Forms.MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "ShowTableGameTable", false);
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
