/*
 * Checks the home lobby tab after login: the header's figures, the banner's session link, the
 * tournament list and its empty image, the promotions fold, and the icons that open other pages.
 * Real-money and play-money accounts are compared, since the play-money one gets no bell, gift or
 * cashier and a different menu. Lobby reaches the first tab of the app's main TabbedPage on the UI
 * thread. Rewards reads the lobby's private rewards field by reflection, so the tests can wait
 * until the gift's data has loaded.
 */
using System.Reflection;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.Home;
using Xamarin.Forms;
using Xunit;

namespace WelmeRa.Tests
{
    public class HomeLobbyTests
    {
        /// <summary>
        /// Application.Current.MainPage is cast to TabbedPage and must be read on the UI thread,
        /// hence Ui.Invoke.
        /// </summary>
        static HomeLobby Lobby(AppHarness h) => h.Phone.Ui.Invoke(() => (HomeLobby)((TabbedPage)Application.Current.MainPage).Children[0]);

        /// <summary>The rewards the lobby has read for the gift, if any.</summary>
        static RewardDetails Rewards(AppHarness h) =>
            (RewardDetails)typeof(HomeLobby).GetField("ObjRewardsData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Lobby(h));

        [Fact]
        public void HeaderShowsThePlayersFiguresAndTheBannerHisSession()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                // VIP points are the last header figure awaited before the whole screen is
                // checked.
                Assert.True(h.Phone.WaitFor("#lblVIPPoints \" 40\""), h.Phone.Screen());
                var screen = h.Phone.Screen();
                foreach (var shown in new[] { "#lblUsername \" bold@welmera.test\"", "#lblVIPLevel \"3\"", "#lblJackpot \" 125000.75\"", "#lblPlayerCount \" 1\"", "#lblTableCount \" 2\"" })
                    Assert.Contains(shown, screen);
                // The banner URL must carry a session id after sid= of letters, digits, '-' or
                // '_'; the '?' is escaped because Matches takes a regex.
                Assert.Matches("#CV_AdvertiseBanner \"" + ModCommon.BaseURL + "/APP/mobile/topbanner-android.asp\\?sid=[-_A-Za-z0-9]+\"", screen);
            }
        }

        [Fact]
        public void PlayMoneyPlayersGetNoRewardsNotificationsBellOrCashier()
        {
            using (var h = new AppHarness())
            {
                h.Login("saraa@welmera.test", "Saraa#2024");
                // This account's banner link is the iOS one, and its appearing shows that the
                // lobby has loaded.
                Assert.True(h.Phone.WaitFor("/APP/mobile/topbanner-ios.asp?sid="), h.Phone.Screen());
                var screen = h.Phone.Screen();
                Assert.StartsWith("== MainTabPage > HomeLobby", screen);
                foreach (var hidden in new[] { "#IconNotification", "#IconShowCashier", "#IconGift" })
                    Assert.DoesNotContain(hidden, screen);
                // No rewards are read for this account, so the private field stays null.
                Assert.Null(Rewards(h));
            }
        }

        [Fact]
        public void TournamentListShowsTheServersTournamentsAndATapOpensOne()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                Assert.True(h.Phone.WaitFor("\"Weekend Deepstack\""), h.Phone.Screen());
                var screen = h.Phone.Screen();
                foreach (var shown in new[] { "\"Sunday Bounty\"", "\"Buy-in 100-10\"", "\"1 players\"", "\"TourneyRegistering\"", "\"Night Turbo\"", "\"2 players\"", "\"TourneyRunning\"" })
                    Assert.Contains(shown, screen);
                Assert.DoesNotContain("Tournament_Coming_Soon", screen);
                // Row 2 of the list is Night Turbo, whose details page then opens.
                h.Phone.Row("Tournaments_List", 2);
                Assert.True(h.Phone.WaitFor("#lblTourName \"Night Turbo\""), h.Phone.Screen());
            }
        }

        [Fact]
        public void NoTournamentsShowTheComingSoonImage()
        {
            // Clearing the server's tournaments leaves the lobby with no rows.
            using (var h = new AppHarness(data => data.Tournaments.Clear()))
            {
                h.LoginBold();
                Assert.True(h.Phone.WaitFor("#ImgNoDataFound \"Tournament_Coming_Soon\""), h.Phone.Screen());
                Assert.DoesNotContain("#Tournaments_List", h.Phone.Screen());
            }
        }

        [Fact]
        public void PromotionsFoldTheTournamentsAndTheirHeaderOpensThemAgain()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                Assert.True(h.Phone.WaitFor("\"Sunday Bounty\""), h.Phone.Screen());
                h.Tap("Promotions");
                // Tapping Promotions collapses the tournaments, and their icon turns to a plus.
                Assert.True(h.Phone.WaitFor("#img_tourry_expand_collaps \"icon_plus\""), h.Phone.Screen());
                Assert.DoesNotContain("#Tournaments_List", h.Phone.Screen());
                h.Tap("lblTournaments");
                Assert.True(h.Phone.WaitFor("#img_tourry_expand_collaps \"icon_minus\""), h.Phone.Screen());
                Assert.Contains("\"Sunday Bounty\"", h.Phone.Screen());
            }
        }

        /// <summary>Logs the real-money player in and taps the lobby's element, which opens what the screen then shows.</summary>
        static void TapOpens(string name, string opened)
        {
            // Each call gets its own harness, disposed once the opened page has been seen.
            using (var h = new AppHarness())
            {
                h.LoginBold();
                h.Tap(name);
                Assert.True(h.Phone.WaitFor(opened), h.Phone.Screen());
            }
        }

        [Fact]
        public void BellOpensTheNotifications()
        {
            TapOpens("IconNotification", "== NotificationBaners");
        }

        [Fact]
        public void GiftOpensTheServersRewardsPageAndKeepsItsVersion()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                // The gift is tapped only after the lobby holds the rewards data.
                Assert.True(h.Phone.WaitFor(_ => Rewards(h) != null));
                h.Tap("IconGift");
                Assert.True(h.Phone.WaitFor("#lblNotifiHeader \"Weekly rewards\""), h.Phone.Screen());
                Assert.Contains("\"" + ModCommon.BaseURL + "/app/rewards.asp\"", h.Phone.Screen());
                // The page's version, 3, is stored in the static GiftVersionCode setting once the
                // page is shown.
                Assert.True(h.Phone.WaitFor(_ => SettingsImplementationChanges.GiftVersionCode == 3));
            }
        }

        [Fact]
        public void CashierIconOpensTheCashierOnDeposit()
        {
            TapOpens("IconShowCashier", "#TabTitle \"DEPOSIT\"");
        }

        [Fact]
        public void NicknameOpensTheProfile()
        {
            TapOpens("lblUsername", "== ProfilePage");
        }

        [Fact]
        public void MenuButtonOpensAndClosesTheMenuOfTheAccountsKind()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                h.Tap("BtnMenu");
                Assert.True(h.Phone.WaitFor("MenuOption #MenuOption"), h.Phone.Screen());
                // A second tap on the menu button closes the menu.
                h.Tap("BtnMenu");
                Assert.True(h.Phone.WaitFor(s => !s.Contains("#MenuOption")), h.Phone.Screen());
                h.Tap("BtnMenu");
                // A tap elsewhere in the lobby also closes an open menu.
                h.Tap("lblTableCount");
                Assert.True(h.Phone.WaitFor(s => !s.Contains("#MenuOption")), h.Phone.Screen());
            }
            using (var h = new AppHarness())
            {
                h.Login("saraa@welmera.test", "Saraa#2024");
                h.Tap("BtnMenu");
                // The play-money account gets the IPhoneMenuOption menu instead of MenuOption.
                Assert.True(h.Phone.WaitFor("IPhoneMenuOption #IPhoneMenuOption"), h.Phone.Screen());
                Assert.DoesNotContain("MenuOption #MenuOption", h.Phone.Screen());
            }
        }

        [Fact]
        public void AfterLoggingInAgainAnAdminMessageShowsOnce()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                h.Tap("BtnMenu");
                // With ImgYes confirmed, this menu row returns the app to LoginPage.
                h.Tap("Гарах");
                h.Tap("ImgYes");
                Assert.True(h.Phone.WaitFor("== LoginPage"), h.Phone.Screen());
                h.LoginBold();
                // A broadcast and a message to one player are sent after the second login.
                h.Server.Command("say Tables restart at midnight");
                h.Server.Command("tell bold@welmera.test Welcome back");
                Assert.True(h.Phone.WaitFor(_ => h.Phone.Toasts.Contains("Welcome back")));
                // The whole toast list is compared, so a message shown twice after the new login
                // fails the test.
                Assert.Equal(new[] { "Tables restart at midnight", "Welcome back" }, h.Phone.Toasts);
            }
        }
    }
}
