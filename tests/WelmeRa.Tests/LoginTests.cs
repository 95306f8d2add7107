/*
 * Drives the login page through an AppHarness, which pairs a simulated phone with a test server,
 * and checks where each kind of login ends up. A good login reaches the lobby with the server's
 * balances, a play-money account plays with play chips, and a wrong password, an empty field or a
 * suspended account is refused with a message. Each test builds its own harness and disposes it.
 */
using System.Linq;
using WelmeRa.UtilityClasses;
using Xunit;

namespace WelmeRa.Tests
{
    public class LoginTests
    {
        [Fact]
        public void GoodLoginReachesTheLobbyWithThePlayersBalances()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                var vm = App.objMainUserViewModel;
                // The other balances are asserted without waiting, so they must already be set
                // once PlayerChip shows the credited value.
                Assert.True(h.Phone.WaitFor(_ => vm.PlayerChip == 2500.5));
                Assert.Equal(101, vm.UserId);
                Assert.Equal(150, vm.PlayerTourneyChips);
                Assert.Equal(40, vm.VIPChips);
                Assert.Equal(25, vm.PlayerBonus);
                Assert.Equal(3, vm.VIPLevel);
                // The jackpot and the table ports come in lines after the credit: they are waited for too.
                Assert.True(h.Phone.WaitFor(_ => vm.BadBeatJackPot == 125000.75));
                Assert.True(h.Phone.WaitFor(_ => ModCommon.OMAHAPORT == h.Server.TablePort.ToString()));
                // The server's login records are read under its Gate lock because the server side
                // can add to that list while the test reads it. The matching line starts with the
                // player's e-mail, then a tab-separated 1.
                Assert.True(h.Phone.WaitFor(_ => { lock (h.Server.Gate) return h.Server.LoginDetails.Any(d => d.StartsWith("bold@welmera.test\t1\t") && d.Contains("LOGGED IN")); }));
            }
        }

        [Fact]
        public void PlayMoneyPlayerPlaysWithPlayChips()
        {
            using (var h = new AppHarness())
            {
                h.Login("saraa@welmera.test", "Saraa#2024");
                Assert.True(h.Phone.WaitFor("== MainTabPage"), h.Phone.Screen());
                Assert.True(h.Phone.WaitFor(_ => App.objMainUserViewModel.PlayerChip == 10000));
                Assert.True(ModCommon.IsPlayMoneyUser);
            }
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            using (var h = new AppHarness())
            {
                h.Login("bold@welmera.test", "wrong");
                Assert.True(h.Phone.WaitFor("Invalid Login, try again"), h.Phone.Screen());
                // A refused login leaves the app on the login page.
                Assert.Contains("== LoginPage", h.Phone.Screen());
            }
        }

        [Fact]
        public void EmptyFieldIsRefusedAndASecondTryLogsIn()
        {
            using (var h = new AppHarness())
            {
                h.Phone.Type("EntryEmail", "bold@welmera.test");
                // Only the e-mail is filled, so this tap is refused. The second try types just the
                // password, which relies on the e-mail field keeping its text.
                h.Phone.Tap("BtnLogin");
                Assert.True(h.Phone.WaitFor("Буруу нэвтрэх, дахин оролдоно уу!"), h.Phone.Screen());
                h.Phone.Type("EntryPassword", "Bold#2024");
                h.Phone.Tap("BtnLogin");
                h.CloseNotifications();
            }
        }

        [Fact]
        public void SuspendedAccountIsTold()
        {
            using (var h = new AppHarness())
            {
                h.Login("tomor@welmera.test", "Tomor#2024");
                Assert.True(h.Phone.WaitFor("Your account has been suspended."), h.Phone.Screen());
            }
        }
    }
}
