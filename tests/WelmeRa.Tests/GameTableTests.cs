/*
 * Drives the app through a harness to check the cash and tournament table screens against a
 * scripted game server. AtTable logs in and opens the 'Khan Table' row. SitDown buys in for 500
 * through the credit form and waits for the player's turn. Seat reads the player's seat from the
 * server's data under the server's Gate lock. Tests then tap controls and wait on either the
 * rendered screen text or the server's state, passing the screen dump as the assertion message so
 * that a failed wait shows what was on screen.
 */
using System.Collections.Generic;
using System.Linq;
using WelmeRa.UtilityClasses;
using Xunit;

namespace WelmeRa.Tests
{
    public class GameTableTests
    {
        /// <summary>Logs the real-money player in and opens the cash table from the ring-game lobby's row.</summary>
        static AppHarness AtTable(System.Action<GameServer.Data> prepare = null)
        {
            // prepare, when given, edits the server's data before the app connects, as the buy-in
            // test does to shorten the form's countdown.
            var h = new AppHarness(prepare);
            h.LoginBold();
            LobbyTests.OpenTable(h, "Khan Table");
            // The other seated player's name appearing is the sign that the table's seats have
            // arrived, not just the page frame.
            Assert.True(h.Phone.WaitFor("\"OyunTsetseg\""), h.Phone.Screen());
            return h;
        }

        /// <summary>Takes a seat from the waiting list with the buy-in; the player's turn comes with the first hand.</summary>
        static void SitDown(AppHarness h)
        {
            h.Tap("BtnJoinWaitList");
            Assert.True(h.Phone.WaitFor("== CreditForm"), h.Phone.Screen());
            // Sliding to 500 sets the buy-in amount; later tests rely on this figure, for example
            // 2500.5 - 500 = 2000.5 as the balance left afterwards.
            h.Phone.Slide("BlindsRangeSlider", 500);
            h.Tap("ImgSeatOnTable");
            // Waiting for the check button waits for the player's first turn, so callers can act
            // at once.
            Assert.True(h.Phone.WaitFor("#BtnCheck"), h.Phone.Screen());
        }

        /// <summary>
        /// Single throws unless exactly one game has id 1001; the seat itself may be null, which
        /// the exit test waits for once the player has left.
        /// </summary>
        static GameServer.TableSeat Seat(AppHarness h)
        {
            lock (h.Server.Gate)
                return h.Server.Data.TableGames.Single(g => g.TableId == "1001").Seat("bold@welmera.test");
        }

        static void Menu(AppHarness h, string row)
        {
            // imgSlider opens the slide menu, whose row is then tapped.
            h.Tap("imgSlider");
            h.Tap(row);
        }

        [Fact]
        public void LobbysTableOpensOverTheLobbyWithItsSeatsAndBackGoesToTheLobby()
        {
            using (var h = AtTable())
            {
                // IsGameTableOpen is a static app flag; it must turn false again once the table is
                // left.
                Assert.True(ModCommon.IsGameTableOpen);
                Assert.Contains("#Player6", h.Phone.Screen());
                Assert.Contains("\"Join waitlist\"", h.Phone.Screen());
                h.Tap("ImgLobby");
                Assert.True(h.Phone.WaitFor("== MainTabPage"), h.Phone.Screen());
                Assert.False(ModCommon.IsGameTableOpen);
            }
        }

        [Fact]
        public void BuyInThroughTheCreditFormSeatsThePlayerAndLeavesTheBalance()
        {
            using (var h = AtTable(data => data.TableGames.Single(g => g.TableId == "1001").BuyInSeconds = 3))
            {
                // A held seat whose form counts down without a buy-in is free again, and a new join opens a new form.
                var game = h.Server.Data.TableGames.Single(g => g.TableId == "1001");
                h.Tap("BtnJoinWaitList");
                Assert.True(h.Phone.WaitFor("== CreditForm"), h.Phone.Screen());
                // The form closing back to the table page on its own shows that the 3-second
                // countdown ran out.
                Assert.True(h.Phone.WaitFor("== GameTabsPage"), h.Phone.Screen());
                // The server frees the held seat when the countdown ends; Reserved is read under
                // Gate.
                Assert.True(h.Phone.WaitFor(_ => { lock (h.Server.Gate) return game.Reserved.Count == 0; }), h.Phone.Screen());
                lock (h.Server.Gate)
                    game.BuyInSeconds = 30;
                SitDown(h);
                // The player's name followed by a stack of 500 shows the buy-in was seated.
                Assert.True(h.Phone.WaitFor("Label \"BoldBat\"\n    Label \"500\""), h.Phone.Screen());
                // Auto post blind is on for a new seat unless the settings popup turned it off, as
                // the settings test does.
                Assert.True(h.Phone.WaitFor(_ => Seat(h).AutoPostBlind), h.Phone.Screen());
                // The buy-in goes on the table's socket and the balance request on the lobby's: when the request
                // wins, the lobby's next periodic request (every 10 s) brings the new balance.
                Assert.True(h.Phone.WaitFor(_ => App.objMainUserViewModel.PlayerChip == 2000.5, 15000), h.Phone.Screen());
                // MySeatNo is read on the UI thread through Ui.Invoke, because the view model
                // belongs to the table page.
                Assert.Equal(1, h.Phone.Ui.Invoke(() => App.gameTabesContentPage.Children.OfType<Views.GameTables.GameTable>().Single().objGameTablesViewModel.MySeatNo));
            }
        }

        [Fact]
        public void FoldWhenACheckIsFreeAsksFirstAndACheckShowsTheBoard()
        {
            using (var h = AtTable())
            {
                SitDown(h);
                h.Tap("BtnFold");
                // Folding while a check is free asks for confirmation first; ImgConfirm goes on
                // with the fold.
                Assert.True(h.Phone.WaitFor("You can check, still wish to fold?"), h.Phone.Screen());
                h.Tap("ImgConfirm");
                Assert.True(h.Phone.WaitFor("Label \"FOLD\""), h.Phone.Screen());
                Assert.DoesNotContain("#BtnFold", h.Phone.Screen());
                // The fold is the last action in round 0 of the latest hand on the server.
                lock (h.Server.Gate)
                    Assert.Equal("FOLD", h.Server.Data.Hands.Last().Rounds[0].Actions.Last().ActionType);

                // Sitting out and coming back returns the player to a hand where the next turn can
                // be taken with a check.
                h.Tap("BtnSitOut");
                h.Tap("BtnIamBack");
                h.Tap("BtnCheck");
                // Matches only when the fifth board card shows some card other than BlankCard and
                // a winner is announced, meaning the board ran out after the check.
                Assert.True(h.Phone.WaitFor(s => s.Contains("#TableCard5 \"") && !s.Contains("#TableCard5 \"BlankCard\"") && s.Contains("\"WINNER\"")), h.Phone.Screen());
                lock (h.Server.Gate)
                    Assert.Equal("CHECK", h.Server.Data.Hands.Last().Rounds[0].Actions.Last().ActionType);
            }
        }

        [Fact]
        public void SitOutPostABlindComeBackAndStandUpThroughSitBack()
        {
            using (var h = AtTable())
            {
                SitDown(h);
                h.Tap("BtnCheck");
                // Sitting out after checking shows the sit-out message and then offers to post the
                // big blind in order to come back.
                h.Tap("BtnSitOut");
                Assert.True(h.Phone.WaitFor("Та дараагийн гараас сууна."), h.Phone.Screen());
                Assert.True(h.Phone.WaitFor("\"Post BB\""), h.Phone.Screen());
                h.Tap("BtnPostBB");
                // 500 - 10 = 490: posting the big blind of the 5/10 blinds takes 10 from the
                // stack.
                Assert.True(h.Phone.WaitFor("Label \"490\""), h.Phone.Screen());
                h.Tap("BtnIamBack");
                Assert.True(h.Phone.WaitFor("#BtnCheck"), h.Phone.Screen());
                // Seat(h) reads the server's seat state right after the check button comes back.
                Assert.Equal("PLAYING", Seat(h).State);

                h.Tap("BtnCheck");
                h.Tap("BtnStandUp");
                // Sit back is tapped once the seat shows the player sat out, as a finger would.
                Assert.True(h.Phone.WaitFor(s => s.Contains("#BtnSitBack") && s.Contains("Label \"Sit out\"")), h.Phone.Screen());
                Assert.Equal("SITOUT", Seat(h).State);
                h.Tap("BtnSitBack");
                Assert.True(h.Phone.WaitFor("#BtnIamBack"), h.Phone.Screen());
                Assert.DoesNotContain("#BtnPostBB", h.Phone.Screen());
                h.Tap("BtnIamBack");
                Assert.True(h.Phone.WaitFor(_ => Seat(h).State == "PLAYING"), h.Phone.Screen());
            }
        }

        [Fact]
        public void ChatGoesToTheTableAndEmojisStopWhenTheSettingsTurnThemOff()
        {
            using (var h = AtTable())
            {
                SitDown(h);
                h.Tap("ImgChat");
                h.Phone.Type("ChatEntry", "good luck");
                h.Tap("BtnChatSend");
                // The player's name shows in the chat popup once the message comes back from the
                // table.
                Assert.True(h.Phone.WaitFor("BoldBat"), h.Phone.Screen());
                Assert.Contains("\"good luck\"", h.Phone.Screen());
                h.Tap("ImgClosePopup");

                // Tapping the player's own seat opens their own profile, where 1450 is awaited
                // before an emoji is thrown.
                h.Tap("BoldBat");
                Assert.True(h.Phone.WaitFor("== ShowOwnProfileData"), h.Phone.Screen());
                Assert.True(h.Phone.WaitFor("\"1450\""), h.Phone.Screen());
                Assert.Contains("\"BoldBat\"", h.Phone.Screen());
                h.Tap("Emoji4");
                Assert.True(h.Phone.WaitFor("Label \"Emoji4\""), h.Phone.Screen());

                // With emojis off the table sends none: the chat said after it comes first.
                var sent = new List<string>();
                // Every line the server logs is collected under lock(sent), because the server
                // calls Log on its own threads while the test reads the list.
                h.Server.Log = line => { lock (sent) sent.Add(line); };
                // DisableEmoticons is a static setting, so it stays changed for the rest of this
                // test.
                SettingsImplementationChanges.DisableEmoticons = true;
                h.Tap("OyunTsetseg");
                Assert.True(h.Phone.WaitFor("== ShowOtherProfileData"), h.Phone.Screen());
                // Throw2 on the other player's profile would send an emoji if emojis were on.
                h.Tap("Throw2");
                Assert.True(h.Phone.WaitFor("== GameTabsPage"), h.Phone.Screen());
                h.Tap("ImgChat");
                h.Phone.Type("ChatEntry", "gg");
                h.Tap("BtnChatSend");
                // The chat is sent after the emoji tap on the same table connection, so seeing it
                // arrive means an emoji would already have been logged.
                Assert.True(h.Phone.WaitFor("\"gg\""), h.Phone.Screen());
                lock (sent)
                    Assert.DoesNotContain(sent, line => line.StartsWith("table <- EMOJI"));
            }
        }

        [Fact]
        public void TableSettingsAutoMuckAndAutoPostBlindGoWithTheSeatAndTheThemeReskinsTheTable()
        {
            using (var h = AtTable())
            {
                Menu(h, "MenuSettings");
                Assert.True(h.Phone.WaitFor("== GameTableSettingPopup"), h.Phone.Screen());
                // Unticking auto post blind here is what later leaves the seat's AutoPostBlind
                // false.
                h.Tap("chkAutoPostBlind");
                h.Tap("TblBox");
                Assert.True(h.Phone.WaitFor("== ThemeSettingPopupPage"), h.Phone.Screen());
                // Row 1 of the theme list is the background that shows as GameTable2 once saved.
                h.Phone.Row("TableItemList", 1);
                h.Tap("lblSaveButton");
                Assert.True(h.Phone.WaitFor("== GameTableSettingPopup"), h.Phone.Screen());
                h.Tap("ImgConfirm");
                // The theme applies when the settings popup is confirmed, before the player sits
                // down.
                Assert.True(h.Phone.WaitFor("#TableBackground \"GameTable2\""), h.Phone.Screen());
                SitDown(h);
                // AUTOMUCK follows AUTOPOSTBLINDON on the same line when that goes.
                Assert.True(h.Phone.WaitFor(_ => Seat(h).AutoMuck), h.Phone.Screen());
                Assert.False(Seat(h).AutoPostBlind);
            }
        }

        [Fact]
        public void SlideMenuOpensTheHandHistoryTheTablesInfoAndTheCashier()
        {
            using (var h = AtTable())
            {
                SitDown(h);
                h.Tap("BtnCheck");
                // The hand must finish with a winner before the history has a hand to show.
                Assert.True(h.Phone.WaitFor("\"WINNER\""), h.Phone.Screen());
                int hand;
                lock (h.Server.Gate)
                    hand = h.Server.Data.Hands.Last().HandId;
                Menu(h, "MenuHandHistory");
                Assert.True(h.Phone.WaitFor($"#lblHandNumber \"Hand {hand}\""), h.Phone.Screen());
                Assert.Contains("#lblHandBlinds \"5/10\"", h.Phone.Screen());
                // Back closes the history page and returns to the table.
                h.Phone.Back();

                Menu(h, "MenuInfo");
                Assert.True(h.Phone.WaitFor("== GameTableInfoPopup"), h.Phone.Screen());
                var screen = h.Phone.Screen();
                // Each text must appear on the info popup; the rake, run-it-twice and table name
                // come from the server's table data.
                foreach (var text in new[] { "#lblTable \"Table ID:\"", "\"Khan Table\"", "\"5%\"", "\"Yes (Optional)\"", "#lblIsRIT \"RunItTwice:\"" })
                    Assert.Contains(text, screen);
                // The limit and game type rows must come in this exact order, since the check
                // compares the lines as one string with their indentation.
                Assert.Contains("#lblLimit \"Limit:\"\n  Label \"NL\"\n  Label #lblGameType \"Game type:\"\n  Label \"Texas Hold'em\"", screen);
                // The popup is kept so that IsPageOpen can be checked after it has closed.
                var info = (Views.CocossharpGameTable.POPUPPAGES.GameTableInfoPopup)h.Phone.TopPage();
                h.Tap("ImgConfirm");
                Assert.True(h.Phone.WaitFor("== GameTabsPage"), h.Phone.Screen());
                // Closing through ImgConfirm has to clear IsPageOpen; the popup is opened again
                // below and closed with Back.
                Assert.False(info.IsPageOpen);
                Menu(h, "MenuInfo");
                Assert.True(h.Phone.WaitFor("== GameTableInfoPopup"), h.Phone.Screen());
                h.Phone.Back();
                Assert.True(h.Phone.WaitFor("== GameTabsPage"), h.Phone.Screen());

                Menu(h, "MenuCashier");
                // The cashier in the slide menu opens on its DASHBOARD tab.
                Assert.True(h.Phone.WaitFor("#TabTitle \"DASHBOARD\""), h.Phone.Screen());
            }
        }

        [Fact]
        public void TournamentTablesRebuyAndAnAddOnBeyondTheBalanceShowsItsToast()
        {
            // A balance of only 100 is enough for the 55 rebuy but not the 220 add-on.
            using (var h = new AppHarness(data => data.Player("bold@welmera.test").Chips = 100))
            {
                h.LoginBold();
                // The server command starts tournament 503, which opens its table on the phone
                // without a tap.
                h.Server.Command("start 503");
                Assert.True(h.Phone.WaitFor("== GameTabsPage > GameTable \"Night Turbo\""), h.Phone.Screen());
                Assert.True(h.Phone.WaitFor("Label \"4200\""), h.Phone.Screen());
                h.Server.Command("start 504");
                Assert.True(h.Phone.WaitFor("Label \"26500\""), h.Phone.Screen());

                h.Server.Command("addon T504-1");
                // The server's add-on offer shows its chip count and cost in the prompt.
                Assert.True(h.Phone.WaitFor("Do you want to buy add on 20000 chips for 220?"), h.Phone.Screen());
                h.Tap("ImgAddOn");
                // 220 exceeds the balance of 100, so the app shows a toast instead of buying.
                Assert.True(h.Phone.WaitFor("You do not have enough chips for ADD ON"), h.Phone.Screen());
                h.Tap("ImgCancel");

                // Tab 0 of the game tabs is selected before the rebuy prompt is sent.
                h.Phone.Tab(0);
                h.Server.Command("rebuy T503-2");
                Assert.True(h.Phone.WaitFor("#lblRebuyCostValue \"55\""), h.Phone.Screen());
                h.Tap("ImgRebuy1");
                // The rebuy takes the stack from 4200 to 7200.
                Assert.True(h.Phone.WaitFor("Label \"7200\""), h.Phone.Screen());
                lock (h.Server.Gate)
                    Assert.Equal(45, h.Server.Data.Player("bold@welmera.test").Chips);
            }
        }

        [Fact]
        public void TournamentDealIsAcceptedAndDeclined()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                h.Server.Command("start 504");
                Assert.True(h.Phone.WaitFor("Label \"26500\""), h.Phone.Screen());
                // Returns the player's recorded answer to the deal at table T504-1, or null when
                // none has been recorded yet.
                bool? Answer()
                {
                    lock (h.Server.Gate)
                        return h.Server.Data.TableGames.Single(g => g.TableId == "T504-1").DealAnswers.TryGetValue("bold@welmera.test", out var yes) ? yes : null;
                }
                // The deal prompt lists the player and the 220 share before it is answered.
                h.Server.Command("deal 504");
                Assert.True(h.Phone.WaitFor("\"bold@welmera.test\""), h.Phone.Screen());
                Assert.Contains("\"220\"", h.Phone.Screen());
                h.Tap("ImgAccept");
                Assert.True(h.Phone.WaitFor(_ => Answer() == true), h.Phone.Screen());
                // A second deal command brings a fresh prompt, which is then rejected.
                h.Server.Command("deal 504");
                h.Tap("ImgReject");
                Assert.True(h.Phone.WaitFor(_ => Answer() == false), h.Phone.Screen());
            }
        }

        [Fact]
        public void ExitPopupLeavesTheTableAfterThePlayersMoveAndGivesTheChipsBack()
        {
            using (var h = AtTable())
            {
                SitDown(h);
                h.Tap("ImgClose");
                // While it is the player's turn, closing only shows a message asking for an action
                // first; the table stays open.
                Assert.True(h.Phone.WaitFor("Ширээнээс гарахын өмнө арга хэмжээ авна уу."), h.Phone.Screen());
                h.Tap("BtnCheck");
                Assert.True(h.Phone.WaitFor("\"WINNER\""), h.Phone.Screen());
                h.Tap("ImgClose");
                // With the hand over, close asks for confirmation before leaving.
                Assert.True(h.Phone.WaitFor("#TableExitMessage \"Are you sure want to leave the table.\""), h.Phone.Screen());
                h.Tap("ImgExit");
                Assert.True(h.Phone.WaitFor("== MainTabPage"), h.Phone.Screen());
                Assert.False(ModCommon.IsGameTableOpen);
                // The server removes the seat only after the exit, so this waits for Seat to
                // become null.
                Assert.True(h.Phone.WaitFor(_ => Seat(h) == null), h.Phone.Screen());
                lock (h.Server.Gate)
                    Assert.Equal(2500.5, h.Server.Data.Player("bold@welmera.test").Chips);
            }
        }

        [Fact]
        public void ServerClosingTheTableShowsTheCloseViewWhoseOkLeaves()
        {
            using (var h = AtTable())
            {
                // The server command closes table 1001 while the player is watching it.
                h.Server.Command("closetable 1001");
                Assert.True(h.Phone.WaitFor("Could not connect to server!!"), h.Phone.Screen());
                // The close view replaces the seats, so the other player's name is gone.
                Assert.DoesNotContain("OyunTsetseg", h.Phone.Screen());
                h.Tap("ImgExit");
                Assert.True(h.Phone.WaitFor("== MainTabPage"), h.Phone.Screen());
            }
        }
    }
}
