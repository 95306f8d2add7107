/*
 * Handles the player-facing side of a poker-style game table page: leaving the table, switching
 * the table between active and inactive tab states, updating seat credits and colour notes, moving
 * the dealer button and showing or hiding overlays. Button presses from the action panel become
 * tab-separated, newline-terminated text commands passed to a socket client's SendCommand. Shared
 * state comes from objGameTablesViewModel (MySeatNo, tableid, blinds, isStandup) and
 * App.objMainUserViewModel (UserEmail, UserId). Nearly every method wraps its work in try/catch
 * and either traces the error with ModCommon.TraceLog, ignores it, or retries after two seconds.
 * IsPageOpen flags stop a second exit or credit popup from being pushed while one is marked open.
 */
using System;
using System.Threading.Tasks;

using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.CocossharpGameTable.POPUPPAGES;
using WelmeRa.Views.GameTables.SubViews;
using WelmeRa.ViewModels.GameTables;

using static WelmeRa.UtilityClasses.AnimationCLS;

#pragma warning disable CA1416
namespace WelmeRa.Views.GameTables
{
    public partial class GameTable : ContentPage, IDisposable
    {
        #region Public Methods

        /// <summary>
        /// A seated player (MySeatNo &gt; 0) cannot leave while PlayerActionButton is visible and
        /// gets a toast instead. Otherwise a seated player gets the exit popup, and a player with
        /// no seat leaves at once through OnExitTable(true).
        /// </summary>
        private void OnCloseClicked()
        {
            try
            {
                if (objGameTablesViewModel.MySeatNo > 0)
                {
                    if (PlayerActionButton.IsVisible)
                    {
                        CustomToast.LongMessage("Ширээнээс гарахын өмнө арга хэмжээ авна уу.");
                        return;
                    }

                    if (ModCommon.IsGameTableOpen && !ObjTableExitPopup.IsPageOpen)
                    {
                        // IsInGame is true only when PlayerCard1 is neither null nor BLANKIMAGE.
                        // This lets the popup tell a player holding cards apart from one seated
                        // without a hand.
                        ObjTableExitPopup.IsInGame = ObjPlayerCards.PlayerCard1 != GameTableCard.BLANKIMAGE && ObjPlayerCards.PlayerCard1 != null ? true : false;
                        // The flag is set before the push, which is not awaited, so a second click
                        // while the popup is still appearing fails the IsPageOpen check above.
                        ObjTableExitPopup.IsPageOpen = true;
                        PopupNavigation.Instance.PushAsync(ObjTableExitPopup, true);
                    }
                }
                else
                {
                    this.OnExitTable(true);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("GameTable OnCloseClicked" + ex.Message);
            }
        }

        /// <summary>
        /// Being async void, callers cannot await the exit or observe its failures.
        /// </summary>
        public async void OnExitTable(bool FromTable)
        {
            try
            {
                // The FromTable flag is stored as isStandup before the exit runs, so
                // LeaveCurrentTable can read which path started it. Exceptions from the exit are
                // swallowed.
                objGameTablesViewModel.isStandup = FromTable;
                await App.gameTabesContentPage.LeaveCurrentTable();

            }
            catch
            { }
        }

        /// <summary>
        /// Sets the table to the inactive-tab state. It removes the card highlight and clears
        /// IsGameTabActive, which PlayGameTableSound checks, so table sounds stop. It sends
        /// "SETACTIVETAB" with "0" to the base table and deactivates the action buttons.
        /// ChangeSetTopTable is the mirror image and sends "1".
        /// </summary>
        public async void ChangeHideTopTable()
        {
            try
            {
                if (objGameTablesViewModel != null)
                {
                    ObjPlayerCards.HighLightCard = GameTableCard.DNTHIGHTLIGHT;
                    objGameTablesViewModel.IsGameTabActive = false;
                    objBaseGameTable?.NotifyPlayerControl(0, "SETACTIVETAB", "0");
                    PlayerActionButton.IsActiveTab = false;                    
                }
                else
                {
                    // While the view model is not yet set, this retries every 2 seconds with no
                    // limit. The retry is marshalled back onto the UI thread.
                    Task.Delay(2000).ContinueWith(t => Device.BeginInvokeOnMainThread(ChangeHideTopTable));
                }
            }
            catch (Exception)
            {
                // Any exception makes the whole method run again after two seconds. Unlike the
                // null branch above, this retry is not sent through
                // Device.BeginInvokeOnMainThread.
                await Task.Delay(2000).ContinueWith(t => ChangeHideTopTable());
            }
        }

        /// <summary>
        /// Sets the table to the active-tab state, highlighting cards and enabling sounds and
        /// action buttons. While the view model is null it retries every two seconds on the UI
        /// thread, as ChangeHideTopTable does.
        /// </summary>
        public async void ChangeSetTopTable()
        {
            try
            {
                if (objGameTablesViewModel != null)
                {
                    ObjPlayerCards.HighLightCard = GameTableCard.HIGHTLIGHT;
                    objGameTablesViewModel.IsGameTabActive = true;
                    if (ObjPlayerCards != null)
                    {
                        // Any card left selected is cleared whenever the tab becomes active.
                        ObjPlayerCards.IsSelected = false;                        
                    }
                    objBaseGameTable?.NotifyPlayerControl(0, "SETACTIVETAB", "1");
                    PlayerActionButton.IsActiveTab = true;

                }
                else
                {
                    Task.Delay(2000).ContinueWith(t => Device.BeginInvokeOnMainThread(ChangeSetTopTable));
                }
            }
            catch (Exception)
            {
                await Task.Delay(2000).ContinueWith(t => ChangeSetTopTable());
            }
        }
        /// <summary>
        /// Maps seat positions 1 to 10 onto the Player1 to Player10 controls, and ignores any other
        /// value. For example, seatPosition 3 with credit 250.5 sets
        /// Player3.OBJPlayerModel.PlayerCredit to 250.5.
        /// </summary>
        private void OnSetPlayerCreditAction(int seatPosition, double credit)
        {
            try
            {                
                switch (seatPosition)
                {
                    case 1:
                        Player1.OBJPlayerModel.PlayerCredit = credit;
                        break;
                    case 2:
                        Player2.OBJPlayerModel.PlayerCredit = credit;
                        break;
                    case 3:
                        Player3.OBJPlayerModel.PlayerCredit = credit;
                        break;
                    case 4:
                        Player4.OBJPlayerModel.PlayerCredit = credit;
                        break;
                    case 5:
                        Player5.OBJPlayerModel.PlayerCredit = credit;
                        break;
                    case 6:
                        Player6.OBJPlayerModel.PlayerCredit = credit;
                        break;
                    case 7:
                        Player7.OBJPlayerModel.PlayerCredit = credit;
                        break;
                    case 8:
                        Player8.OBJPlayerModel.PlayerCredit = credit;
                        break;
                    case 9:
                        Player9.OBJPlayerModel.PlayerCredit = credit;
                        break;
                    case 10:
                        Player10.OBJPlayerModel.PlayerCredit = credit;
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTable -  OnSetPlayerCreditAction " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Dispatches an action-panel press by its ActionType string. Most cases skip the send when
        /// the table socket's SendCommand is null but still run their local state changes. After
        /// the switch, the shared panel reset below runs for every case.
        /// </summary>
        private void ActionControl_OnButtonClickEvent(string ActionType, double ActionValue)
        {
            try
            {
                switch (ActionType)
                {
                    // Tells the base table the player sat back, clears isStandup and shows
                    // IAMBACKPANEL, which the reset after the switch keeps.
                    case "SITBACK":
                        objBaseGameTable?.NotifyPlayerControl(0, "SITBACK", "");
                        objGameTablesViewModel.isStandup = false;
                        this.ActionControl.ControlPNLType = GameActionPanel.IAMBACKPANEL;
                        break;

                    case "STANDUP":
                        // CREDITINFO goes through the main user's socket rather than the table's.
                        // The credit check that follows reads the locally held credit straight
                        // away.
                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute($"CREDITINFO\n");

                        // Credit below the big blind cancels the stand-up. For example, credit 40
                        // with BigBlind 50 shows the reload toast, and the panel then falls
                        // through to the reset at the end.
                        if (this.GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerCredit < objGameTablesViewModel.BigBlind)
                        {
                            CustomToast.ShortMessage("Таны чип дууссан тул тоглоомд нэгдэхийн тулд дахин ачаална уу.");
                            break;
                        }

                        if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                        {
                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute($"CHANGESEAT\n");
                        }

                        // isStandup is set and SITBACKPANEL shown. The reset keeps that panel, so
                        // the player can choose SITBACK later.
                        objGameTablesViewModel.isStandup = true;
                        objBaseGameTable?.NotifyPlayerControl(0, "STANDUP", "");
                        this.ActionControl.ControlPNLType = GameActionPanel.SITBACKPANEL;
                        break;

                    case "UNJOINWAITLIST":
                        if (objGameTablesViewModel.objAsyncSocketClient.SendCommand == null)
                        {
                            break;
                        }
                        // UNJOINWAIT and JOINWAIT both carry the user's email and the table id.
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute($"UNJOINWAIT\t{App.objMainUserViewModel.UserEmail}\t{objGameTablesViewModel.tableid}\n");
                        break;

                    case "JOINWAITLIST":
                        if (objGameTablesViewModel.objAsyncSocketClient.SendCommand == null)
                        {
                            break;
                        }
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute($"JOINWAIT\t{App.objMainUserViewModel.UserEmail}\t{objGameTablesViewModel.tableid}\n");
                        break;

                    case "SHOW":
                        if (objGameTablesViewModel.objAsyncSocketClient.SendCommand == null)
                        {
                            break;
                        }
                        // SHOWCARDS and MUCKCARDS send the user's email and ShowMuckOtherUserName
                        // as fields.
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute($"SHOWCARDS\t{App.objMainUserViewModel.UserEmail}\t{this.ShowMuckOtherUserName}\n");
                        break;

                    case "MUCK":
                        if (objGameTablesViewModel.objAsyncSocketClient.SendCommand == null)
                        {
                            break;
                        }
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute($"MUCKCARDS\t{App.objMainUserViewModel.UserEmail}\t{this.ShowMuckOtherUserName}\n");
                        break;

                    case "ACCEPT":
                        if (objGameTablesViewModel.objAsyncSocketClient.SendCommand == null)
                        {
                            break;
                        }
                        // The run-it-twice answers are sent without any fields.
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute($"RUNITTWICEACCEPT\n");
                        break;

                    case "REJECT":
                        if (objGameTablesViewModel.objAsyncSocketClient.SendCommand == null)
                        {
                            break;
                        }
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute($"RUNITTWICEREJECT\n");
                        break;

                    case "BACK":
                        try
                        {
                            if (objGameTablesViewModel.MySeatNo > 0)
                            {
                                // Returning is allowed when credit is strictly above the big
                                // blind, or in a tourney whatever the credit. With BigBlind 50,
                                // credit 50 fails outside a tourney and shows the toast, while
                                // credit 51 passes. A player with no seat gets no effect.
                                if (this.GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerCredit > objGameTablesViewModel.BigBlind || this.IsTourney)
                                {
                                    string command = $"BACK\t{App.objMainUserViewModel.UserEmail}\t{objGameTablesViewModel.tableid}\n";
                                    if (!string.IsNullOrWhiteSpace(command) && objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                                    {
                                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(command);
                                    }
                                    // The back state is cleared even when SendCommand is null and
                                    // nothing was sent.
                                    this.ONBackStateChanged(false);
                                }
                                else
                                {
                                    if (!this.IsTourney)
                                    {
                                        CustomToast.ShortMessage("Таны чип дууссан тул тоглоомд нэгдэхийн тулд дахин ачаална уу.");
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog($"GameTable OnIamBackClicked1() {ex.Message} {ex.StackTrace}");
                        }
                        break;

                    case "POSTBB":
                        if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                        {
                            // The posted amount is BigBlind when the table's StakeType is "NL" and
                            // SmallBlind otherwise; with blinds 5/10, "NL" posts 10 and any other
                            // stake type posts 5. objTable is read through dynamic, so a missing
                            // StakeType throws at run time and is traced by the outer catch.
                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute($"POSTBIGBLIND\t{App.objMainUserViewModel.UserEmail}\t{(((dynamic)objTable).StakeType == "NL" ? objGameTablesViewModel.BigBlind : objGameTablesViewModel.SmallBlind)}\n");
                        }
                        // The counter rises even when SendCommand is null and no post was sent.
                        objGameTablesViewModel.BigBlindCount++;
                        break;

                    case "POSTMBBB":
                    // All three small-blind variants send the same POSTSMALLBLIND command, using
                    // the same NL/other amount rule as POSTBB.
                    case "POSTMSBB":
                    case "POSTSB":
                        if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                        {
                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute($"POSTSMALLBLIND\t{App.objMainUserViewModel.UserEmail}\t{(((dynamic)objTable).StakeType == "NL" ? objGameTablesViewModel.BigBlind : objGameTablesViewModel.SmallBlind)}\n");
                        }
                        objGameTablesViewModel.SmallBlindCount++;
                        break;

                    case "SITOUT":
                        if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                        {
                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute($"SITOUT\t{App.objMainUserViewModel.UserEmail}\t{objGameTablesViewModel.tableid}\n");
                        }
                        // The toast is shown whether or not the SITOUT command was sent.
                        CustomToast.LongMessageBottom("Та дараагийн гараас сууна.");
                        break;

                    case "INVITEFRIEND":
                        // The invitation goes through the main user's socket with SkinID and an
                        // English message. The message wraps the table name in '|' and then adds
                        // game type and blinds. SendCommand is not null-checked here, so a null
                        // throws and is traced.
                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute($"BROADCASTINVITATION\t{App.objMainUserViewModel.SkinID}\t"
                                                                            + App.objMainUserViewModel.UserEmail + " invites you to join him at |" + objGameTablesViewModel.TableName + " | " + objGameTablesViewModel.ShowGameType + " " + objGameTablesViewModel.Blinds + "\n");
                        // The invite panel is disabled once the invitation has been sent.
                        ActionControl.OnDisableInviteFriendPanel(true);
                        break;

                    default:
                        break;
                }

                // Runs after every action above, including ones that broke out early. SITBACKPANEL,
                // the IAMBACKPANEL set by SITBACK and INVITEFRIENDPANEL are kept as they are, and
                // every other panel is reset to IAMSITOUTPANEL or STANDARDPANEL.
                if ((ActionControl.ControlPNLType != GameActionPanel.SITBACKPANEL) && (ActionControl.ControlPNLType != GameActionPanel.IAMBACKPANEL) && (ActionControl.ControlPNLType != GameActionPanel.INVITEFRIENDPANEL))
                {
                    // For example, a seated player marked IsPlayerSitout gets IAMSITOUTPANEL. A
                    // player without a seat, or one not sitting out, gets STANDARDPANEL.
                    ActionControl.ControlPNLType = (ActionControl.IsPlayerSitout) && (objGameTablesViewModel.MySeatNo > 0) ? GameActionPanel.IAMSITOUTPANEL : GameActionPanel.STANDARDPANEL;
                }
            }

            catch (Exception ex)
            {
                ModCommon.TraceLog($"Error ActionControl_OnButtonClickEvent Command = {ActionType} ,Msg={ex.Message} ,StackTrace={ex.StackTrace} ");
            }
        }

        /// <summary>
        /// Returns at once while a credit form is open. Otherwise, if the game table is open, it
        /// builds a new CreditForm with timeToWait and routes its PopupCommand to All_PopupCommand
        /// with this page as sender. It then pushes the form without awaiting.
        /// </summary>
        public void OpenCreditPopup(AskCreditData CreditData, bool IsShow, int timeToWait)
        {
            if (ObjTableCreditForm != null && ObjTableCreditForm.IsPageOpen)
            {
                return;
            }

            try
            {
                if (ModCommon.IsGameTableOpen)
                {
                    ObjTableCreditForm = new CreditForm(timeToWait);
                    ObjTableCreditForm.IsPageOpen = true;
                    ObjTableCreditForm.PopupCommand += (obj) => All_PopupCommand(this, null, obj);
                    ObjTableCreditForm.IsShowSeatButton(IsShow);
                    // The form learns whether the player already has a seat from MySeatNo being
                    // above zero.
                    ObjTableCreditForm.IsSeated = (objGameTablesViewModel.MySeatNo > 0) ? true : false;
                    ObjTableCreditForm.ObjCreditBox = CreditData;
                    PopupNavigation.Instance.PushAsync(ObjTableCreditForm, true);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OpenCreditPopup " + ex.Message + ex.StackTrace);
            }

        }

        /// <summary>
        /// Expects at least three items: seat position, a hex colour string and a player id. The
        /// colour is applied only if that seat's PlayerId still matches, so an update for a seat
        /// now held by someone else is dropped. An empty colour resets the note to Transparent, and
        /// non-numeric or short input throws and is traced.
        /// </summary>
        public void SetColorCode(string[] ObjColorData)
        {
            try
            {
                int SeatPosition = Convert.ToInt32(ObjColorData[0]);
                string ColorString = ObjColorData[1].ToString();
                int PlayerID = Convert.ToInt32(ObjColorData[2]);

                if (GetPlayerComponent(SeatPosition).PlayerId == PlayerID)
                {
                    if (ColorString != "")
                    {
                        GetPlayerComponent(SeatPosition).PlayerColorNote = Xamarin.Forms.Color.FromHex(ColorString);
                    }
                    else
                    {
                        GetPlayerComponent(SeatPosition).PlayerColorNote = Xamarin.Forms.Color.Transparent;
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SetColorCode " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Moves DealerBtn from its current translation to the coordinates stored for the seat.
        /// Both axes animate together over 300 ms, with 16 ms frames and SinOut easing. The
        /// returned task is already complete and does not wait for the animation. If the lookup or
        /// setup throws, the call is retried after two seconds with no limit.
        /// </summary>
        public Task SetDealerChip(int PlayerSeatNo)
        {
            try
            {
                Animation animationMoveButtons = new Animation();
                var ObjPlayerChip = PlayerDealerCoordinate[PlayerSeatNo];
                animationMoveButtons.Add(0, 1, new Animation(v => DealerBtn.TranslationX = v, DealerBtn.TranslationX, ObjPlayerChip.X));
                animationMoveButtons.Add(0, 1, new Animation(v => DealerBtn.TranslationY = v, DealerBtn.TranslationY, ObjPlayerChip.Y));
                animationMoveButtons.Commit(DealerBtn, "MoveDealerBtn", 16, 300, Easing.SinOut);
            }
            catch (Exception)
            {
                Task.Delay(2000).ContinueWith(t => this.SetDealerChip(PlayerSeatNo));
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Shows the menu and hides the slider image, or the reverse. Each visibility change runs
        /// as a one-step animation under its own name on its own control.
        /// </summary>
        public void ShowMenuControl(bool Show)
        {
            try
            {
                if (Show)
                {
                    this.PlayerMenuControl.Animate("MenuControlVisible", new Animation(x => PlayerMenuControl.IsVisible = true), 1, 1, Easing.Linear);
                    this.imgSlider.Animate("SliderButtonVisible", new Animation(x => imgSlider.IsVisible = false), 1, 1, Easing.Linear);
                }
                else
                {
                    PlayerMenuControl.Animate("MenuControlVisible1", new Animation(x => PlayerMenuControl.IsVisible = false), 1, 1, Easing.Linear);
                    this.imgSlider.Animate("SliderButtonVisible1", new Animation(x => imgSlider.IsVisible = true), 1, 1, Easing.Linear);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ShowMenuControl " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Plays a sound only when game sound is not muted, the table is open and this table is the
        /// active tab. ChangeHideTopTable clears that last flag. The returned task is already
        /// complete.
        /// </summary>
        public Task PlayGameTableSound(string SoundName)
        {
            try
            {
                if (!SettingsImplementationChanges.IsMuteGameSound && ModCommon.IsGameTableOpen && this.objGameTablesViewModel.IsGameTabActive)
                {
                    PlayGameSoundEffect(SoundName);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PlayGameTableSound " + ex.Message + ex.StackTrace);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Forwards bet bar changes to the action buttons so the shown bet value follows the bar.
        /// </summary>
        private void BetBar_OnBetbarValueChange(string ActionType, float val)
        {
            this.PlayerActionButton.BetBar_UpdateButtonValue(ActionType, val);
        }

        /// <summary>
        /// Sends MYAVATAR with the user id and current seat only when seated; players without a
        /// seat send nothing.
        /// </summary>
        public void ChangePlayerProfile(string Avatar)
        {
            try
            {
                if(objGameTablesViewModel.MySeatNo>0)
                {
                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute($"MYAVATAR\t{App.objMainUserViewModel.UserId}\t{objGameTablesViewModel.MySeatNo}\n");
                }                                
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ChangePlayerProfile " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// LOGGEDOUTPLAYER carries the game id, table id, user email and seat number, where seat 0
        /// or less means the user holds no seat.
        /// </summary>
        public void SendLogout()
        {
            try
            {
                if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                {
                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute($"LOGGEDOUTPLAYER\t{objGameTablesViewModel.GameID}\t{objGameTablesViewModel.tableid}\t{App.objMainUserViewModel.UserEmail}\t{objGameTablesViewModel.MySeatNo}\n");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SendLogout " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Shows the close-table overlay through a one-step animation.
        /// </summary>
        private void OnReloadTable()
        {
            try
            {
                this.ObjCloseGameTableView.Animate("SHOWCloseGameTableView", new Animation(x => ObjCloseGameTableView.IsVisible = true), 1, 1);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTable - OnReloadTable" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Shows the no-internet overlay only when it is not already visible, but hides it on every
        /// call. Exceptions are ignored, and the returned task is already complete.
        /// </summary>
        public Task ShowNoInternetView(bool IsShow)
        {
            try
            {
                if (IsShow)
                {
                    if (!NoInterNetConnectionView.IsVisible)
                        this.NoInterNetConnectionView.Animate("SHOWNoInterNetConnectionView", new Animation(x => NoInterNetConnectionView.IsVisible = true), 1, 1);
                }
                else
                {
                    this.NoInterNetConnectionView.Animate("HIDENoInterNetConnectionView", new Animation(x => NoInterNetConnectionView.IsVisible = false), 1, 1);
                }
            }
            catch (Exception)
            {
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Passes the tournament-watcher flag on to the player menu.
        /// </summary>
        public void IsShowTournamentWatcher(bool IsWatcher)
        {
            try
            {
                PlayerMenuControl.IsTournamentWatcher(IsWatcher);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTable - IsShowTournamentWatcher" + ex.Message + ex.StackTrace);
            }
        }
        #endregion Public Methods
    }
}
#pragma warning restore CA1416
