/*
 * End-to-end tests of app-wide behaviour: the startup version and maintenance checks, being logged
 * out from the server side, losing and regaining the server, closing the app, the web popups and
 * admin messages. Each test starts the app through AppHarness, sometimes with the server's data
 * changed before start. It drives the app through the Phone's screen dump, taps and back button,
 * and reads server state or sends console commands directly. Phone.Closed and Phone.Opened show
 * how the app ended and which links it handed out.
 */
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GameServer;
using Rg.Plugins.Popup.Services;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.CommanPages;
using Xunit;

namespace WelmeRa.Tests
{
    public class CommonPagesTests
    {
        [Fact]
        public void NewVersionAsksForTheUpdateWhichOpensThePackageAndCloses()
        {
            // Raising the server's Android version to "1.1" makes the app's startup check ask for
            // an update. The tap opens exactly one link, the package under UpdateURL, and closes
            // the app.
            using (var h = new AppHarness(data => data.AppVersion.AndroidVersion = "1.1"))
            {
                Assert.True(h.Phone.WaitFor("WelmeRa has a new version,Please update it!"), h.Phone.Screen());
                h.Phone.Tap("ImgUpdate");
                Assert.True(h.Phone.WaitFor(_ => h.Phone.Closed));
                Assert.Equal(ModCommon.UpdateURL + "/WelmeRa.apk", h.Phone.Opened.Single());
            }
        }

        [Fact]
        public void MaintenanceStopsTheApp()
        {
            // With this flag set to "N" on the server, the app shows the maintenance screen with
            // no update button, and its tap only closes the app.
            using (var h = new AppHarness(data => data.AppVersion.IsAppInMaintanance = "N"))
            {
                Assert.True(h.Phone.WaitFor("WelmeRa is under maintanance!"), h.Phone.Screen());
                Assert.DoesNotContain("#ImgUpdate", h.Phone.Screen());
                h.Phone.Tap("ImgMaintanance");
                Assert.True(h.Phone.WaitFor(_ => h.Phone.Closed));
            }
        }

        [Fact]
        public void LoginElsewhereLogsOutHere()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                // A second raw connection to the lobby port logs the same player in with a
                // tab-separated LOGIN line. The server then tells the first session, which the
                // phone shows.
                using (var other = new TcpClient("127.0.0.1", h.Server.LobbyPort))
                {
                    var line = Encoding.UTF8.GetBytes("LOGIN\tbold@welmera.test\tBold#2024\t1\t127.0.0.1\tother\n");
                    other.GetStream().Write(line, 0, line.Length);
                    Assert.True(h.Phone.WaitFor("Logged in elsewhere"), h.Phone.Screen());
                }
                h.Phone.Tap("ImgYes");
                Assert.True(h.Phone.WaitFor(_ => h.Phone.Closed));
            }
        }

        [Fact]
        public void KickFromTheServerConsole()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                // The console matches the email regardless of case: BOLD@ still finds the one
                // session.
                Assert.Equal("kicked 1 session(s)", h.Server.Command("kick BOLD@welmera.test"));
                Assert.True(h.Phone.WaitFor("bold@welmera.test, You are kicked by our administrator."), h.Phone.Screen());
                h.Phone.Back();
                // The logout popup is already up when Back returns, so no wait is needed.
                Assert.Contains("== LogoutPopup", h.Phone.Screen());
                h.Phone.Tap("ImgYes");
                Assert.True(h.Phone.WaitFor(_ => h.Phone.Closed));
            }
        }

        [Fact]
        public void LostConnectionShowsNoInternetUntilTheServerIsBackAndLogsInAgain()
        {
            // There is no using block here: the first server is disposed mid-test, and finally
            // must still dispose the harness and the second server when an assert fails.
            var h = new AppHarness();
            try
            {
                h.LoginBold();
                h.Server.Dispose();
                Assert.True(h.Phone.WaitFor("No internet connection"), h.Phone.Screen());
                // The new server takes the same lobby, table and web ports, so the app can reach
                // it at the address it already holds.
                var again = new Server(Path.Combine(System.AppContext.BaseDirectory, "data.json")).Start(h.Server.LobbyPort, h.Server.TablePort, h.Server.WebPort);
                try
                {
                    // Waits up to 15000 ms for the reconnect. The app then logs in again by
                    // itself, which the new server counts as one online player.
                    Assert.True(h.Phone.WaitFor(s => !s.Contains("No internet connection"), 15000), h.Phone.Screen());
                    Assert.Contains("== MainTabPage", h.Phone.Screen());
                    Assert.True(h.Phone.WaitFor(_ => again.OnlineCount() == 1));
                }
                finally
                {
                    again.Dispose();
                }
            }
            finally
            {
                h.Dispose();
            }
        }

        [Fact]
        public void CloseAppAsksThenLogsOutAndCloses()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                h.Phone.Back();
                Assert.True(h.Phone.WaitFor("== CloseApplicationPopup"), h.Phone.Screen());
                // No returns to the lobby; the second Back below reopens the popup for Yes.
                h.Phone.Tap("ImgNo");
                Assert.True(h.Phone.WaitFor("== MainTabPage"), h.Phone.Screen());
                h.Phone.Back();
                h.Phone.Tap("ImgYes");
                Assert.True(h.Phone.WaitFor(_ => h.Phone.Closed));
                // LoginDetails is read under Server.Gate, like other shared server data.
                Assert.True(h.Phone.WaitFor(_ => { lock (h.Server.Gate) return h.Server.LoginDetails.Any(d => d.Contains("LOGGED OUT")); }));
                Assert.True(h.Phone.WaitFor(_ => h.Server.OnlineCount() == 0));
            }
        }

        [Fact]
        public void WebPagesLoadTheirPagesOfTheSite()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                var site = ModCommon.BaseURL;
                // Each entry pairs a popup with the header it shows, the address its web view must
                // start with, and text the served page must contain.
                var pages = new (Rg.Plugins.Popup.Pages.PopupPage Popup, string Header, string Url, string Title)[]
                {
                    (new ProfileWebView("PrivacyPolicy"), "Privacy Policy", site + "/app/privacy-policy.asp", "Privacy Policy"),
                    (new ProfileWebView("FairGaming"), "Fair Gaming", site + "/app/fair-gaming.asp", "Fair Gaming"),
                    (new ProfileWebView("TermsOfServices"), "Terms & Condition", site + "/app/terms.asp", "Terms and Conditions"),
                    (new ProfileWebView("IOSPrivacyPolicy"), "Privacy Policy", site + "/privacy-policy-ios.asp", "Privacy Policy (iOS)"),
                    (new ProfileWebView("MyAccount"), "My Account", site + "/myaccount/setSession2.asp?sid=", "BoldBat (bold@welmera.test): 2500.5 chips"),
                    (new ProfileWebView(site + "/app/sponsor-khan.asp"), "Sponser", site + "/app/sponsor-khan.asp", "Khan Bank"),
                    (new GiftPopup("Weekly rewards", site + "/app/rewards.asp"), "Weekly rewards", site + "/app/rewards.asp", "Play 100 hands"),
                    (new NotificationBaners(), "Notifications", site + "/app/AppNotification.asp", "Sunday Million"),
                };
                // All eight are pushed in one UI call, so the last ends on top. The pause gives
                // the web views time to set their addresses.
                h.Phone.Ui.Invoke(() => { foreach (var page in pages) PopupNavigation.Instance.PushAsync(page.Popup); });
                Thread.Sleep(1300);
                using (var http = new HttpClient())
                    foreach (var page in pages.Reverse())
                    {
                        // Walking the list backwards checks the top popup first, and closing it
                        // uncovers the next one.
                        var screen = h.Phone.Screen();
                        Assert.Contains("\"" + page.Header + "\"", screen);
                        // Exactly one WebView line is expected, the top popup's, and its first
                        // quoted part is the address.
                        var url = screen.Split('\n').Single(l => l.TrimStart().StartsWith("WebView")).Split('"')[1];
                        // StartsWith, because MyAccount's address has a session id appended after
                        // sid=.
                        Assert.StartsWith(page.Url, url);
                        Assert.Contains(page.Title, http.GetStringAsync(url).Result);
                        h.Phone.Tap("ImgClosePopup");
                    }
                Assert.Contains("== MainTabPage", h.Phone.Screen());
            }
        }

        [Fact]
        public void AdminMessagesShowAsToasts()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                // say goes to everyone, while chat and tell go to this player. All three arrive as
                // toasts in the order sent.
                h.Server.Command("say Tables restart at midnight");
                h.Server.Command("chat bold@welmera.test Welcome back");
                h.Server.Command("tell bold@welmera.test Your bonus is ready");
                Assert.True(h.Phone.WaitFor(_ => h.Phone.Toasts.Count == 3));
                Assert.Equal(new[] { "Tables restart at midnight", "Welcome back", "Your bonus is ready" }, h.Phone.Toasts);
            }
        }
    }
}
