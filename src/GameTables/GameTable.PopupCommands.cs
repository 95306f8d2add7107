/*
 * Turns popup commands on the game table into tab-separated, newline-ended protocol lines sent
 * over the table's socket, and updates local table state for some of them. All_PopupCommand picks
 * a branch by the command name in cmdArray[0] and reads its other arguments by position. Table
 * commands are sent only when the table view model's socket has a SendCommand. Credit-related
 * branches also ask the app-level user socket for CREDITINFO. Exit commands and deposits lead to
 * page changes, and exceptions are written to ModCommon.TraceLog instead of being thrown.
 * CloseMenuControl hides the player menu separately.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using WelmeRa.UtilityClasses;

namespace WelmeRa.Views.GameTables
{
    public partial class GameTable : ContentPage
    {
        /// <summary>
        /// Each branch expects a different number of entries in cmdArray, so a short array throws
        /// an index error that the outer catch logs. The same happens if cmdArray is empty. A
        /// command name that matches no branch does nothing.
        /// </summary>
        private async Task All_PopupCommand(object sender, object e, string[] cmdArray)
        {
            try
            {
                if (cmdArray[0] == "ICMACCEPT")
                {
                    if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                    {
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("ICMACCEPT\ttrue\n");
                    }
                }
                else if (cmdArray[0] == "ICMDECLINED")
                {
                    if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                    {
                        // One Execute call sends two protocol lines: the decline itself, then ICM
                        // set to false.
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("ICMDECLINED\tfalse\nICM\tfalse\n");
                    }

                    // This inner try makes a failure while clearing slideUp's ready-to-deal flag
                    // get logged with its own message, after the decline has already been sent.
                    try
                    {
                        if (slideUp != null)
                        {
                            slideUp.IsReadyToDeal = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        ModCommon.TraceLog($"ERROR ICMDECLINED MESSAGE : {ex.Message} STACK STRACE : {ex.StackTrace} ");
                    }
                }
                else if (cmdArray[0] == "CREDIT")
                {
                    if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                    {
                        // {0} and {2} are used in both lines. For example, user email a@x,
                        // cmdArray[2] "500" and tableid 7 give
                        // "RELOADCREDIT\ta@x\t500\t7\nBACK\ta@x\t7\n".
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(
                            string.Format("RELOADCREDIT\t{0}\t{1}\t{2}\n" +
                            "BACK\t{0}\t{2}\n", App.objMainUserViewModel.UserEmail, cmdArray[2], objTable.tableid));
                    }
                    // CREDITINFO goes through the app-level user socket, not the table socket. It
                    // is sent whether or not the reload above was sent.
                    App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute("CREDITINFO\n");
                }
                else if (cmdArray[0] == "EMOJI")
                {
                    // When emoticons are turned off in settings, the branch returns with no
                    // message and no toast.
                    if (UtilityClasses.SettingsImplementationChanges.DisableEmoticons)
                        return;
                    if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                    {
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("EMOJI\t{0}\t{1}\t{2}\n", App.objMainUserViewModel.UserEmail, cmdArray[1], cmdArray[2]));
                    }
                    else
                    {
                        // The toast appears only when the table socket has no SendCommand, not
                        // when the settings check above returns.
                        UtilityClasses.CustomToast.ShortMessage("Эмотикон идэвхгүй болгох.");
                    }
                }
                else if (cmdArray[0] == "ADDON")
                {
                    if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                    {
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("ADDONCHIPS\tY\n");
                    }
                }
                else if (cmdArray[0] == "REBUYBREAK")
                {
                    if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                    {
                        // REBUYBREAK and REBUYBREAK1 send the same line with a final field of 1.
                        // REBUYBREAK2 differs only by sending 2.
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("REBUYOK\tY\t1\n");
                    }
                }
                else if (cmdArray[0] == "REBUYBREAK1")
                {
                    if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                    {
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("REBUYOK\tY\t1\n");
                    }
                }
                else if (cmdArray[0] == "REBUYBREAK2")
                {
                    if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                    {
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("REBUYOK\tY\t2\n");
                    }
                }
                else if (cmdArray[0] == "AUTHORISEPLAYER")
                {
                    if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                    {
                        // The three arguments are passed on as they are, so cmdArray must have at
                        // least four entries.
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("AUTHORISEPLAYER\t{0}\t{1}\t{2}\n", cmdArray[1], cmdArray[2], cmdArray[3]));
                    }
                }
                else if (cmdArray[0] == "AUTHORISETABLE")
                {
                    if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                    {
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("AUTHORISETABLE\t{0}\n", cmdArray[1]));
                    }
                }
                else if (cmdArray[0] == "FOLD")
                {
                    if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                    {
                        // FOLD takes the table id from the view model, not from objTable as CREDIT
                        // does, and its last field is always 0.
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("FOLD\t{0}\t{1}\t{2}\n", App.objMainUserViewModel.UserEmail, objGameTablesViewModel.tableid, 0));
                    }

                    // The local controls are hidden whether or not the fold was sent. The ?.
                    // operators skip action objects that are null.
                    objBaseGameTableAction?.NotifyPlayerControl(0, "HIDECONTROL", new string[] { "" });
                    ShowHideBetBar(false);
                    objBaseGameTablePrePlayeAction?.NotifyPlayerControl(0, "HIDEPREPLAY", new string[] { "" });
                }
                else if (cmdArray[0] == "CHECK")
                {
                    if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                    {
                        // CHECK sends its two fields from cmdArray[1] and cmdArray[2]. Unlike
                        // FOLD, it leaves the pre-play controls as they are.
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("CHECK\t{0}\t{1}\n", cmdArray[1], cmdArray[2]));
                    }
                    objBaseGameTableAction?.NotifyPlayerControl(0, "HIDECONTROL", new string[] { "" });
                    ShowHideBetBar(false);
                }
                else if (cmdArray[0] == "AUTOMUCK")
                {
                    if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                    {
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("AUTOMUCK\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, cmdArray[1]));
                    }
                }
                else if (cmdArray[0] == "SEATONTABLE")
                {
                    try
                    {
                        if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                        {
                            // Before LOGIN is sent, the reservation on seat cmdArray[3] is
                            // released with UNRESERVE. LOGIN then names that same seat, with
                            // cmdArray[2] as its fifth field and the table's game, money type,
                            // stakes and limit after it.
                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("UNRESERVE\t{0}\t{1}\n",
                                   App.objMainUserViewModel.UserEmail,
                                cmdArray[3]));

                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("LOGIN\t{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\n",
                                           App.objMainUserViewModel.UserEmail,
                                           cmdArray[3],
                                           objGameTablesViewModel.GameID,
                                           objGameTablesViewModel.tableid,
                                           cmdArray[2],
                                           objGameTablesViewModel.MoneyType,
                                           objGameTablesViewModel.MinStake,
                                           objGameTablesViewModel.MaxStake,
                                           objGameTablesViewModel.Min_Limit));
                            // Auto-post-blind (only while the table settings popup has it on; the
                            // protocol has no "off" command) and the auto-muck setting are sent only
                            // after LOGIN, so they apply to the player now seated.
                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format((ObjTableSettingPopup.IsAutopPostBlind ? "AUTOPOSTBLINDON\t{0}\n" : "") +
                                                                "AUTOMUCK\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, ObjTableSettingPopup.AUTOMUCK.ToString()));
                        }
                        // This goes to the app-level socket even when the table socket has no
                        // SendCommand. A failure here is caught by the SEATONTABLE catch, not by
                        // the outer one.
                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute("CREDITINFO\n");
                    }
                    catch (Exception e1)
                    {
                        ModCommon.TraceLog($"ERROR CMD SEATONTABLE : {e1.Message} STACK STRACE : {e1.StackTrace} ");
                    }
                }
                else if (cmdArray[0] == "CLOSECREDITPOPUP")
                {
                    // A MySeatNo of 0 or less means the player holds no seat here, so the
                    // reservation is released. A seated player keeps the seat. This branch reads
                    // the seat from cmdArray[2], while SEATONTABLE reads it from cmdArray[3].
                    if (objGameTablesViewModel.MySeatNo <= 0)
                    {
                        if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                        {
                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("UNRESERVE\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail,
                                cmdArray[2]));
                        }
                    }
                    App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute("CREDITINFO\n");
                }
                else if (cmdArray[0] == "EXITTABLE")
                {
                    // EXITTABLE and CLOSETABLE both call OnExitTable with true.
                    OnExitTable(true);
                }
                else if(cmdArray[0] == "CLOSETABLE")
                {
                    OnExitTable(true);
                }
                else if (cmdArray[0] == "DEPOSIT")
                {
                    // If the top modal page is already a CashierHomePage, no second one is pushed.
                    // Any other modal on top still allows the push.
                    if (this.Navigation.ModalStack.Count > 0)
                    {
                        if (this.Navigation.ModalStack.Last().GetType() == typeof(Cashier.CashierHomePage))
                        {
                            return;
                        }
                    }
                    // The cashier opens in DEPOSIT mode. Because this await is inside the try, a
                    // navigation failure is logged by the outer catch.
                    await this.Navigation.PushModalAsync(new Cashier.CashierHomePage("DEPOSIT"));
                }
            }
            catch (Exception ex)
            {
                // Every exception from a branch that has no catch of its own ends up here,
                // including missing cmdArray entries and a null socket object. The popup command
                // fails without any message to the user.
                ModCommon.TraceLog($"ERROR AT All_PopupCommand MESSAGE : {ex.Message} STACK STRACE : {ex.StackTrace} ");
            }
        }

        /// <summary>
        /// This method is async void with no await, so it runs synchronously and catches its own
        /// exceptions. The menu is hidden only when it is visible, and the action control's sit-out
        /// flag is passed along with the hide request.
        /// </summary>
        public async void CloseMenuControl()
        {

            try
            {
                if (this.PlayerMenuControl.IsVisible)
                {
                    this.PlayerMenuControl.ShowHideMenuControl(false, this.ActionControl.IsPlayerSitout);
                }
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error GameTable - CloseMenuControl" + e.Message + e.StackTrace);
            }
        }
    }
}
