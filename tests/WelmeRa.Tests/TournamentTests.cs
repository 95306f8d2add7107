/*
 * Registers, unregisters and inspects tournaments through the home lobby's list and the details
 * page. It checks both the app's balances and the test server's registration records. Seed
 * callbacks passed to AppHarness shape the server's data before the app starts, for example a
 * prior registration or extra VIP chips. Server state is read and changed under its Gate lock, and
 * Tourney takes no lock of its own, so its callers hold it. OpenRegistration reads the popup's
 * private view model to know when the popup has loaded, and the register and refuse flows depend
 * on that.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameServer;
using Rg.Plugins.Popup.Services;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Tournament;
using WelmeRa.Views.Career;
using WelmeRa.Views.GlobalTournaments;
using Xamarin.Forms;
using Xunit;

namespace WelmeRa.Tests
{
    public class TournamentTests
    {
        const string Bold = "bold@welmera.test";

        /// <summary>Opens a tournament's details from the home lobby's tournament list.</summary>
        static void OpenDetails(AppHarness h, long tourId, string name)
        {
            Assert.True(h.Phone.WaitFor($"\"{name}\""), h.Phone.Screen());
            lock (h.Server.Gate)
                h.Phone.Row("Tournaments_List", h.Server.Data.Tournaments.FindIndex(t => t.Tournamentid == tourId));
            Assert.True(h.Phone.WaitFor($"#lblTourName \"{name}\""), h.Phone.Screen());
        }

        /// <summary>
        /// Back to the list and the details again: the page reads its players as a popup closes, which may be before the
        /// lobby socket's (un)registration lands, so a check of the list opens it anew.
        /// </summary>
        static void Reopen(AppHarness h, long tourId, string name)
        {
            h.Phone.Back();
            Assert.True(h.Phone.WaitFor("== MainTabPage > HomeLobby"), h.Phone.Screen());
            OpenDetails(h, tourId, name);
        }

        /// <summary>Opens the registration popup and waits until it has read the player's registration status.</summary>
        internal static void OpenRegistration(AppHarness h)
        {
            h.Tap("BtnRegister");
            // The popup's view model sits in a private field that is read by reflection. If the
            // field is renamed, GetField returns null and the wait fails.
            var field = typeof(TournamentRegistration).GetField("tvm", BindingFlags.NonPublic | BindingFlags.Instance);
            // The popup stack and the field are read on the UI thread. The wait ends once the top
            // popup is the registration popup and its status has been filled.
            Assert.True(h.Phone.WaitFor(_ => h.Phone.Ui.Invoke(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is TournamentRegistration popup
                && ((TournamentViewModel)field.GetValue(popup)).playerRegStatus != null)), h.Phone.Screen());
        }

        /// <summary>
        /// Single throws unless exactly one tournament has the id. Callers hold the Gate lock.
        /// </summary>
        static Tournament Tourney(AppHarness h, long id) => h.Server.Data.Tournaments.Single(t => t.Tournamentid == id);

        static Registration Entry(AppHarness h, long id)
        {
            lock (h.Server.Gate)
                return Tourney(h, id).Registrations.FirstOrDefault(r => r.Email == Bold);
        }

        /// <summary>
        /// This runs as a seed callback before the app starts. The 110 paid is the amount that
        /// unregistering refunds.
        /// </summary>
        static void Registered(Data data, long id) => data.Tournaments.Single(t => t.Tournamentid == id).Registrations
            .Add(new Registration { Email = Bold, Mode = "RM", Paid = 110, Chips = 5000, Bounty = 25 });

        [Fact]
        public void RegisterWithEachPaymentThePageOffers()
        {
            // The seed raises VIP chips to 200 so that the VIP payment can cover the entry.
            using (var h = new AppHarness(data => data.Player(Bold).VIPChips = 200))
            {
                h.LoginBold();
                var vm = App.objMainUserViewModel;
                Assert.True(h.Phone.WaitFor(_ => vm.VIPChips == 200));
                OpenDetails(h, 501, "Sunday Bounty");
                // Each check is the balance after paying 110: cash goes from 2500.5 to 2390.5,
                // tournament chips from 150 to 40 and VIP chips from 200 to 90. The ticket payment
                // leaves the server with no tickets.
                var payments = new (string Option, string Mode, System.Func<bool> Paid)[]
                {
                    ("Pay cash", "RM", () => vm.PlayerChip == 2390.5),
                    ("Tournament chips", "TC", () => vm.PlayerTourneyChips == 40),
                    ("VIP points", "VP", () => vm.VIPChips == 90),
                    ("Use ticket", "TK", () => h.Server.Data.TournamentTickets.Count == 0)
                };
                foreach (var payment in payments)
                {
                    OpenRegistration(h);
                    // The ticket's code on screen shows that the popup has loaded its payment
                    // options.
                    Assert.True(h.Phone.WaitFor("\"TK-7001\""), h.Phone.Screen());
                    h.Tap(payment.Option);
                    h.Tap("OK");
                    // The server records the chosen mode on the registration.
                    Assert.True(h.Phone.WaitFor(_ => Entry(h, 501)?.Mode == payment.Mode), payment.Mode);
                    Assert.True(h.Phone.WaitFor(_ => payment.Paid()), payment.Mode);
                    Reopen(h, 501, "Sunday Bounty");
                    Assert.True(h.Phone.WaitFor("\"BoldBat\""), h.Phone.Screen());
                    // Removing the registration lets the next option register again. Balances are
                    // not restored, so each option spends from its own balance.
                    lock (h.Server.Gate)
                        Tourney(h, 501).Registrations.Remove(Entry(h, 501));
                }
            }
        }

        [Fact]
        public void RegistrationIsRefusedWithTooLittleBalanceAndWhenRegistered()
        {
            using (var h = new AppHarness(data => Registered(data, 501)))
            {
                h.LoginBold();
                OpenDetails(h, 502, "High Roller");
                OpenRegistration(h);
                // The balance message shows as soon as the popup opens.
                Assert.Contains("Not enough balance to register.", h.Phone.Screen());
                // Deposit opens the deposit tab, and Back returns to the same details page.
                h.Tap("Deposit");
                Assert.True(h.Phone.WaitFor("#TabTitle \"DEPOSIT\""), h.Phone.Screen());
                h.Phone.Back();
                Assert.True(h.Phone.WaitFor("#lblTourName \"High Roller\""), h.Phone.Screen());
                OpenRegistration(h);
                h.Tap("OK");
                // Pressing OK anyway is refused with the localized balance message.
                Assert.True(h.Phone.WaitFor("Бүртгүүлэхэд хангалттай үлдэгдэл байхгүй"), h.Phone.Screen());
                h.Tap("Cancel");
                h.Phone.Back();
                OpenDetails(h, 501, "Sunday Bounty");
                OpenRegistration(h);
                h.Tap("OK");
                // Tournament 501 was registered through the seed, so this attempt is refused as a
                // duplicate.
                Assert.True(h.Phone.WaitFor("Та энэ тэмцээнд аль хэдийн бүртгүүлсэн байна"), h.Phone.Screen());
                // Neither refusal changed the server: there is no entry for 502 and the chip
                // balance is untouched.
                Assert.Null(Entry(h, 502));
                lock (h.Server.Gate)
                    Assert.Equal(2500.5, h.Server.Data.Player(Bold).Chips);
            }
        }

        [Fact]
        public void UnregisterRefundsTheEntry()
        {
            using (var h = new AppHarness(data => Registered(data, 501)))
            {
                h.LoginBold();
                OpenDetails(h, 501, "Sunday Bounty");
                Assert.True(h.Phone.WaitFor("\"BoldBat\""), h.Phone.Screen());
                h.Tap("BtnUnregister");
                Assert.True(h.Phone.WaitFor("== UnregisterTournament"), h.Phone.Screen());
                h.Tap("lblBtnConfirm");
                // The refund adds back the 110 paid: 2500.5 + 110 = 2610.5.
                Assert.True(h.Phone.WaitFor(_ => App.objMainUserViewModel.PlayerChip == 2610.5), h.Phone.Screen());
                Assert.Null(Entry(h, 501));
                // Reopening reads the player list again, which no longer includes this player.
                Reopen(h, 501, "Sunday Bounty");
                Assert.True(h.Phone.WaitFor("\"OyunTsetseg\""), h.Phone.Screen());
                Assert.DoesNotContain("BoldBat", h.Phone.Screen());
            }
        }

        [Fact]
        public void DetailsListThePlayersByChips()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                OpenDetails(h, 503, "Night Turbo");
                Assert.True(h.Phone.WaitFor("\"OyunTsetseg\""), h.Phone.Screen());
                var screen = h.Phone.Screen();
                Assert.Contains("#lblStatus \"Running\"", screen);
                Assert.Contains("#lblBuyIn \"Buy in: 50-5\"", screen);
                // The player with more chips is listed first, so the logged-in player's nickname
                // appears before the other player's.
                Assert.True(screen.IndexOf("BoldBat") < screen.IndexOf("OyunTsetseg"), screen);
                Assert.Contains("\"Table ID : T503-2\"", screen);
                Assert.Contains("\"Chips: 1800\"", screen);
                // Unlike Sunday Bounty, this event shows no bounty button.
                Assert.DoesNotContain("BtnBountyInfo", screen);
            }
        }

        [Fact]
        public void BountyInfoShowsTheEventsBountyAndCloses()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                OpenDetails(h, 501, "Sunday Bounty");
                h.Tap("BtnBountyInfo");
                Assert.True(h.Phone.WaitFor("== BountyTournamentInfo"), h.Phone.Screen());
                var screen = h.Phone.Screen();
                Assert.Contains("\"Sunday Bounty\"", screen);
                Assert.Contains("\"Progressive knockout\"", screen);
                Assert.Contains("\"100-10\"", screen);
                Assert.Contains("Knock a player out", screen);
                h.Tap("OK");
                Assert.True(h.Phone.WaitFor("== TournamentGameDetails"), h.Phone.Screen());
            }
        }

        [Fact]
        public void AutoPopupJoinsTheTickedRunningTournaments()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                var opened = new List<string[]>();
                // A fresh object serves as the subscription key, so the finally block removes only
                // this subscription.
                var subscriber = new object();
                MessagingCenter.Subscribe<App, string[]>(subscriber, "OPENTOURNAMENTTABLE", (sender, values) => { lock (opened) opened.Add(values); });
                try
                {
                    // The running list is filled on the UI thread before the popup is pushed, and
                    // the popup reads it there.
                    h.Phone.Ui.Invoke(() =>
                    {
                        foreach (var t in h.Server.Data.Tournaments.Where(t => t.Status == "Running"))
                            ModCommon.RunningTourneyList.Add(new RunningTourney { TournamentId = t.Tournamentid.ToString(), TournamentName = t.TournamentName, TournamentGameType = t.GameType });
                        PopupNavigation.Instance.PushAsync(new AutoPopupTournament());
                    });
                    Assert.True(h.Phone.WaitFor("\"Weekend Deepstack\""), h.Phone.Screen());
                    h.Tap("ImgJoin");
                    // Join with nothing ticked only prompts the player to choose.
                    Assert.True(h.Phone.WaitFor("Оролцохын тулд тэмцээнээ сонгоорой!"), h.Phone.Screen());
                    h.Phone.Row("ActiveTourneyList", 1);
                    Assert.True(h.Phone.WaitFor("\"Tourney_TickOn\""), h.Phone.Screen());
                    h.Tap("ImgJoin");
                    Assert.True(h.Phone.WaitFor(_ => { lock (opened) return opened.Count == 1; }), h.Phone.Screen());
                    // The message carries a fixed tag, then the tournament id, its table id, its
                    // name and its game type.
                    Assert.Equal(new[] { "MTOURNAMENTSTARTED", "504", "T504-1", "Weekend Deepstack", "R" }, opened[0]);
                    Assert.DoesNotContain("AutoPopupTournament", h.Phone.Screen());
                    // Joining closes the popup and empties the running list.
                    Assert.Empty(ModCommon.RunningTourneyList);
                }
                finally
                {
                    MessagingCenter.Unsubscribe<App, string[]>(subscriber, "OPENTOURNAMENTTABLE");
                }
            }
        }

        [Fact]
        public void RegisterANewAccountFromTheLoginPageThenLogIn()
        {
            using (var h = new AppHarness())
            {
                h.Tap("lblRegister");
                Assert.True(h.Phone.WaitFor("== IPhoneRegister"), h.Phone.Screen());
                h.Phone.Type("Email", Bold);
                h.Phone.Type("txt_Password", "Tuya#2024");
                h.Tap("Btn_RegisterUser");
                // The terms check comes before the e-mail check: the already registered e-mail is
                // reported only after the terms are accepted.
                Assert.True(h.Phone.WaitFor("Please accept the terms and conditions."), h.Phone.Screen());
                h.Tap("AcceptBtn");
                h.Tap("Btn_RegisterUser");
                Assert.True(h.Phone.WaitFor("This e-mail is already registered."), h.Phone.Screen());
                h.Phone.Type("Email", "tuya@welmera.test");
                h.Tap("Btn_RegisterUser");
                // A successful sign-up returns to the login page, where the new account then logs
                // in.
                Assert.True(h.Phone.WaitFor("== LoginPage"), h.Phone.Screen());
                h.Login("tuya@welmera.test", "Tuya#2024");
                Assert.True(h.Phone.WaitFor("== MainTabPage"), h.Phone.Screen());
            }
        }

        [Fact]
        public void CareerNoticeExplainsTheFiguresAndCloses()
        {
            using (var h = new AppHarness())
            {
                // The notice is pushed over the login page without logging in, and confirming it
                // returns to that page.
                h.Phone.Ui.Invoke(() => PopupNavigation.Instance.PushAsync(new CareerNotice()));
                Assert.True(h.Phone.WaitFor("#lblCarerNoticeHeader \"Career statistics\""), h.Phone.Screen());
                Assert.Contains("#lblVPIPNotice \"Voluntarily put money in pot", h.Phone.Screen());
                h.Tap("lblBtnConfirm");
                Assert.True(h.Phone.WaitFor("== LoginPage"), h.Phone.Screen());
            }
        }
    }
}
