/*
 * Checks the ring-game, tournament and active-tables tabs of the main page, using GameLobby and
 * OpenTable, which GameTableTests also calls to reach a table. Tests tap filters, rows and
 * rotations, then wait for the screen dump to show or lose given rows. The app's static
 * ActiveGameList is compared against the tables expected to be open, and for tables being watched,
 * the server's watcher lists are checked. The open-table limit, password tables, tournaments
 * without a table and logout are each shown to leave these lists consistent.
 */
using System.Linq;
using WelmeRa.UtilityClasses;
using Xunit;

namespace WelmeRa.Tests
{
    public class LobbyTests
    {
        /// <summary>The ring-game lobby's tab, once it lists its tables.</summary>
        internal static void GameLobby(AppHarness h)
        {
            // Tab 1 of the main page is the ring-game lobby; Steppe PLO being listed shows that
            // the tables have arrived.
            h.Phone.Tab(1);
            Assert.True(h.Phone.WaitFor("Label \"Steppe PLO\""), h.Phone.Screen());
        }

        /// <summary>A tap on the table's row in the ring-game lobby opens it over the lobby.</summary>
        internal static void OpenTable(AppHarness h, string name)
        {
            GameLobby(h);
            h.Tap(name);
            // The table page must show the table's name over the game tabs.
            Assert.True(h.Phone.WaitFor($"== GameTabsPage > GameTable \"{name}\""), h.Phone.Screen());
        }

        [Fact]
        public void RingGameListShowsEachTabsGamesAndTheFilterPanelTakesOtherGames()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                GameLobby(h);
                Assert.Contains("Label \"Khan Table\"", h.Phone.Screen());
                // 2/9 is read from the row's seat label next to the table name.
                Assert.Contains("Label \"2/9\"", h.Phone.Screen());
                h.Tap("BtnTexasGames");
                // The Texas button's image turns to btnTexas2 and PLO tables drop from the list.
                Assert.True(h.Phone.WaitFor(s => s.Contains("#BtnTexasGames \"btnTexas2\"") && !s.Contains("Steppe PLO")), h.Phone.Screen());
                h.Tap("BtnPLOGames");
                Assert.True(h.Phone.WaitFor(s => s.Contains("\"Steppe PLO\"") && !s.Contains("Khan Table")), h.Phone.Screen());

                // The panel ticks the tab's game; another taken when the lobby is tapped lists its tables: none.
                h.Tap("BtnFilterGames");
                // The filter panel opens with the current tab's game, Omaha, already ticked.
                Assert.True(h.Phone.WaitFor("#FilterOH \"✓ Omaha\""), h.Phone.Screen());
                h.Tap("FilterHILO");
                // Tapping the lobby closes the panel and applies the extra game, which lists no
                // tables.
                h.Tap("MainGrid");
                Assert.True(h.Phone.WaitFor(s => s.Contains("#lblGameLobbyNoDataFound") && !s.Contains("Steppe PLO") && !s.Contains("#FilterOption")), h.Phone.Screen());
                h.Tap("BtnFilterGames");
                h.Tap("BtnFilterReset");
                Assert.True(h.Phone.WaitFor(s => s.Contains("\"Steppe PLO\"") && s.Contains("\"Khan Table\"")), h.Phone.Screen());
                // Resetting the filters shows both tables again and confirms with a toast.
                Assert.Contains("Game lobby settings set successfully!!!", h.Phone.Toasts);
            }
            using (var h = new AppHarness())
            {
                h.Login("saraa@welmera.test", "Saraa#2024");
                Assert.True(h.Phone.WaitFor("== MainTabPage"), h.Phone.Screen());
                GameLobby(h);
                h.Tap("BtnFilterGames");
                // The play-money account's filter button opens no filter options.
                Assert.DoesNotContain("#FilterOption", h.Phone.Screen());
            }
        }

        [Fact]
        public void RotationSwitchesBetweenTheListAndTheGrid()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                GameLobby(h);
                h.Phone.Rotate();
                // Rotated, the list becomes the grid GameTableList2 with blinds labels; the
                // newline makes sure GameTableList2 is not counted as GameTableList.
                Assert.True(h.Phone.WaitFor(s => s.Contains("FlowListView #GameTableList2") && s.Contains("\"Blinds : 5/10\"") && !s.Contains("ListView #GameTableList\n")), h.Phone.Screen());
                h.Phone.Rotate();
                Assert.True(h.Phone.WaitFor("ListView #GameTableList\n"), h.Phone.Screen());
            }
        }

        [Fact]
        public void ARowOpensItsTablePastTheLimitNotAndAPasswordTableOnlyWithItsPassword()
        {
            // A limit of one open table lets the second table be refused.
            using (var h = new AppHarness(data => data.MaxTableOpenCount = 1))
            {
                h.LoginBold();
                GameLobby(h);
                h.Tap("Steppe PLO");
                Assert.True(h.Phone.WaitFor("== PasswordProtectedPanel"), h.Phone.Screen());
                h.Phone.Type("Password", "Khan#1");
                h.Tap("OK");
                // A wrong password shows an error, and the field is emptied back to its
                // placeholder.
                Assert.True(h.Phone.WaitFor("Нууц үг буруу байна !!!"), h.Phone.Screen());
                Assert.Contains("#Password \"[Password]\"", h.Phone.Screen());
                h.Phone.Type("Password", "Steppe#1");
                h.Tap("OK");
                Assert.True(h.Phone.WaitFor("== GameTabsPage > GameTable \"Steppe PLO\""), h.Phone.Screen());

                h.Tap("ImgLobby");
                GameLobby(h);
                h.Tap("Khan Table");
                Assert.True(h.Phone.WaitFor(_ => h.Phone.Toasts.Contains("You can play 1 tables at a time!!!")), h.Phone.Screen());
                // Only the password table 1002 is open; Khan Table was refused by the limit.
                Assert.Equal(new[] { "1002" }, ModCommon.ActiveGameList.Keys);
            }
        }

        [Fact]
        public void TournamentLobbyListsEachTabsTournamentsAndOpensOne()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                h.Phone.Tab(2);
                Assert.True(h.Phone.WaitFor(s => s.Contains("FlowListView #TourneyList2") && s.Contains("Label \"Weekend Deepstack\"")), h.Phone.Screen());
                h.Tap("btnOmaha_1");
                Assert.True(h.Phone.WaitFor(s => s.Contains("#ImgNoDataFound") && !s.Contains("Sunday Bounty")), h.Phone.Screen());
                h.Tap("btnGameFilter_1");
                h.Tap("FilterAT");
                h.Tap("MainGrid");
                Assert.True(h.Phone.WaitFor(s => s.Contains("Label \"Sunday Bounty\"") && !s.Contains("#TourneyFilterOption") && !s.Contains("#FrameTourn")), h.Phone.Screen());
                h.Phone.Rotate();
                Assert.True(h.Phone.WaitFor("ListView #TourneyList1\n"), h.Phone.Screen());
                h.Phone.Row("TourneyList1", 3);
                Assert.True(h.Phone.WaitFor("#lblTourName \"Weekend Deepstack\""), h.Phone.Screen());
            }
        }

        [Fact]
        public void ActiveTablesCountTheOpenTablesAndOpenAndCloseThem()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                OpenTable(h, "Khan Table");
                h.Tap("ImgLobby");
                // The active tab's label counts the open tables: one after leaving Khan Table.
                Assert.True(h.Phone.WaitFor("[3] Active (1)"), h.Phone.Screen());
                h.Phone.Tab(3);
                Assert.True(h.Phone.WaitFor("FlowListView #ActiveTableList\n      Label \"Khan Table\""), h.Phone.Screen());
                // Row 0 of the active list opens its table again.
                h.Phone.Row("ActiveTableList", 0);
                Assert.True(h.Phone.WaitFor("== GameTabsPage > GameTable \"Khan Table\""), h.Phone.Screen());
                h.Tap("ImgLobby");
                Assert.True(h.Phone.WaitFor("== MainTabPage > ActiveTablePage"), h.Phone.Screen());

                // A running tournament's table counts too; the player sits there, so it has no close of a watcher.
                h.Server.Command("start 504");
                Assert.True(h.Phone.WaitFor("== GameTabsPage > GameTable \"Weekend Deepstack\""), h.Phone.Screen());
                h.Tap("ImgLobby");
                // The star in the tab label appears once a running tournament's table is among the
                // active ones, which now count 2.
                Assert.True(h.Phone.WaitFor(s => s.Contains("[3]* Active (2)") && s.Contains("Label \"Weekend Deepstack\"")), h.Phone.Screen());
                // Only one row has a close button: the watched cash table, not the tournament
                // table the player sits at.
                Assert.Single(h.Phone.Screen().Split('\n'), l => l.Contains("Close_watcher"));
                // A second row tapped while the first one's table opens changes nothing: the first one's opens.
                h.Phone.Ui.Invoke(() => { h.Phone.Row("ActiveTableList", 0); h.Phone.Row("ActiveTableList", 1); });
                Assert.True(h.Phone.WaitFor("== GameTabsPage > GameTable \"Khan Table\""), h.Phone.Screen());
                h.Tap("ImgLobby");
                Assert.True(h.Phone.WaitFor("== MainTabPage > ActiveTablePage"), h.Phone.Screen());
                h.Tap("Close_watcher");
                // Closing the watched table drops it from the list and the count back to 1.
                Assert.True(h.Phone.WaitFor(s => !s.Contains("Khan Table") && s.Contains("[3]* Active (1)")), h.Phone.Screen());
                Assert.Equal(new[] { "T504-1" }, ModCommon.ActiveGameList.Keys);
                Assert.True(h.Phone.WaitFor(_ =>
                {
                    // The server stops listing the player as a watcher of 1001 after the close.
                    lock (h.Server.Gate)
                        return h.Server.Data.TableGames.Single(g => g.TableId == "1001").Watchers.Count == 0;
                }), h.Phone.Screen());
            }
        }

        [Fact]
        public void LoggingOutClosesTheAccountsOpenTables()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                OpenTable(h, "Khan Table");
                h.Tap("ImgLobby");
                Assert.True(h.Phone.WaitFor("[3] Active (1)"), h.Phone.Screen());
                h.Tap("BtnMenu");
                // The same logout path as in HomeLobbyTests, here with a table open.
                h.Tap("Гарах");
                h.Tap("ImgYes");
                Assert.True(h.Phone.WaitFor("== LoginPage"), h.Phone.Screen());
                // Logout empties both ActiveGameList and the game tabs page.
                Assert.True(h.Phone.WaitFor(_ => ModCommon.ActiveGameList.Count == 0 && App.gameTabesContentPage.Children.Count == 0));
                Assert.True(h.Phone.WaitFor(_ => h.Server.Data.TableGames.Single(g => g.TableId == "1001").Watchers.Count == 0), h.Phone.Screen());
            }
        }

        [Fact]
        public void ARegisteredTournamentWaitsAmongTheWatcherTablesTillItsCloseIsTapped()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                h.Phone.Tab(2);
                Assert.True(h.Phone.WaitFor("Label \"Sunday Bounty\""), h.Phone.Screen());
                h.Phone.Row("TourneyList2", 0);
                Assert.True(h.Phone.WaitFor("#lblTourName \"Sunday Bounty\""), h.Phone.Screen());
                // Registration is opened through TournamentTests and paid in cash.
                TournamentTests.OpenRegistration(h);
                h.Tap("Pay cash");
                h.Tap("OK");
                Assert.True(h.Phone.WaitFor("== TournamentGameDetails"), h.Phone.Screen());
                h.Phone.Back();
                h.Phone.Tab(3);
                // The watcher tab lists the registered tournament before it has a table.
                h.Tap("lblWatcherTab");
                Assert.True(h.Phone.WaitFor("FlowListView #ActiveTableList\n      Label \"Sunday Bounty\""), h.Phone.Screen());
                // The tournament has no table yet: its row opens none and counts none; the loading goes.
                h.Phone.Row("ActiveTableList", 0);
                // Tapping the row opens no table, so ActiveGameList stays empty.
                Assert.Equal(0, h.Phone.Ui.Invoke(() => ModCommon.ActiveGameList.Count));
                // The loading goes and the tab label carries no Active count.
                Assert.True(h.Phone.WaitFor(s => s.StartsWith("== MainTabPage > ActiveTablePage") && !s.Contains("Active (")), h.Phone.Screen());
                Assert.False(ModCommon.IsGameTableOpen);
                h.Tap("Close_watcher");
                // Closing the row removes the tournament, and no busy indicator stays behind.
                Assert.True(h.Phone.WaitFor(s => !s.Contains("Sunday Bounty") && !s.Contains("busy")), h.Phone.Screen());
            }
        }
    }
}
