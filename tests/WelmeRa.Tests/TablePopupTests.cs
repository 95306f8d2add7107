/*
 * Exercises the table's popup pages end to end inside an AppHarness, which runs the app against a
 * simulated phone and server. Each test logs in where the page needs a user and opens a popup
 * through Open, which builds and pushes it on the UI thread and waits for its screen header. The
 * test then taps, types or slides on the phone and asserts on the rendered screen text, on the
 * commands the page raised through PopupCommand, or on what the server stored. Closed serves as
 * the common sign that a page has dismissed itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.CocossharpGameTable.POPUPPAGES;
using Xamarin.Forms;
using Xunit;

namespace WelmeRa.Tests
{
    /// <summary>A hand of the table's hand list, as the table hands it to the hand history.</summary>
    public class TableHand
    {
        /// <summary>
        /// The hand history shows this number as "Hands ID: n" in its list and as "Hand n" once
        /// that hand is loaded.
        /// </summary>
        public int HandNumber { get; set; }
        public string PlayerName { get; set; }
    }

    /// <summary>
    /// Every test owns its harness in a using block, so its phone, server and session end with the
    /// test.
    /// </summary>
    public class TablePopupTests
    {
        /// <summary>Builds the popup and pushes it as its opener on the table does, and waits for it.</summary>
        static T Open<T>(AppHarness h, Func<T> create) where T : PopupPage
        {
            // Construction and PushAsync run inside Ui.Invoke, on the harness's UI thread; the
            // page is returned so the test can read its properties afterwards.
            var popup = h.Phone.Ui.Invoke(() =>
            {
                var page = create();
                // The push is not awaited here; the screen wait below is what tells the caller the
                // animated push has finished.
                PopupNavigation.Instance.PushAsync(page, true);
                return page;
            });
            // The phone titles a shown page "== TypeName"; passing Screen() as the message prints
            // the current screen when the wait fails.
            Assert.True(h.Phone.WaitFor("== " + typeof(T).Name), h.Phone.Screen());
            return popup;
        }

        /// <summary>
        /// True when no popup at all is on the stack, so it signals a close only while the page
        /// under test is the sole popup.
        /// </summary>
        static bool Closed(AppHarness h) => h.Phone.Ui.Invoke(() => PopupNavigation.Instance.PopupStack.Count == 0);

        [Fact]
        public void CreditFormBuysInWithinTheLimitsAndItsCountdownClosesARefusedForm()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                // Each array is one PopupCommand payload; adds are locked because the handler
                // fires from the UI side while the test thread runs.
                var sent = new List<string[]>();
                CreditForm OpenForm(AskCreditData data, int wait) => Open(h, () =>
                {
                    // The constructor argument is the countdown in seconds: a wait of 5 shows "5s"
                    // further down.
                    var form = new CreditForm(wait) { IsPageOpen = true };
                    form.PopupCommand += cmd => { lock (sent) sent.Add(cmd); };
                    form.IsShowSeatButton(false);
                    form.IsSeated = true;
                    form.ObjCreditBox = data;
                    return form;
                });
                OpenForm(new AskCreditData { Min_Limit = 100, Max_Limit = 1000, TableCredit = 200, Credit = 500, BigBlind = 10, SeatNo = 3, IsManually = true }, 30);
                // With Min_Limit 100, Max_Limit 1000 and Credit 500, the slider runs from 100 to
                // 500 and starts at 500, so the balance caps the range below the table maximum.
                Assert.True(h.Phone.WaitFor("\"100..500: 500\""), h.Phone.Screen());
                Assert.Contains("#lblStakes \"100/1000\"", h.Phone.Screen());
                h.Phone.Slide("BlindsRangeSlider", 300);
                Assert.True(h.Phone.WaitFor("\"300 Chips\""), h.Phone.Screen());
                // Confirm sends the slider value, 300, with the logged-in user, and it is the only
                // command so far.
                h.Tap("ImgConfirm");
                Assert.True(h.Phone.WaitFor(_ => Closed(h)), h.Phone.Screen());
                Assert.Equal(new[] { "CREDIT", "bold@welmera.test", "300" }, sent.Single());

                // Max tops a seat with chips up by all the slider allows, here the whole balance.
                OpenForm(new AskCreditData { Min_Limit = 100, Max_Limit = 1000, TableCredit = 200, Credit = 500, BigBlind = 10, SeatNo = 3, IsManually = true }, 30);
                h.Tap("btnMax");
                Assert.True(h.Phone.WaitFor(_ => Closed(h)), h.Phone.Screen());
                Assert.Equal(new[] { "CREDIT", "bold@welmera.test", "500" }, sent.Last());

                // 50 chips on an empty seat are below the table's 100: refused, and the form counts down to its close.
                var timed = OpenForm(new AskCreditData { Min_Limit = 100, Max_Limit = 1000, TableCredit = 0, Credit = 50, BigBlind = 10, SeatNo = 3 }, 5);
                // The countdown label starts at the wait given to the constructor.
                Assert.True(h.Phone.WaitFor("\"5s\""), h.Phone.Screen());
                h.Tap("ImgConfirm");
                Assert.True(h.Phone.WaitFor("Cannot Buy-In, Chips are below Min Limit."), h.Phone.Screen());
                // A refused buy-in keeps the form open; only the countdown closes it afterwards.
                Assert.True(timed.IsPageOpen);
                Assert.True(h.Phone.WaitFor(_ => Closed(h)), h.Phone.Screen());
                Assert.False(timed.IsPageOpen);
                // Still two commands: the refused form sent nothing, neither on confirm nor on its
                // timed close.
                Assert.Equal(2, sent.Count);
            }
        }

        [Fact]
        public void ComplaintAboutAPlayerNeedsAReasonAndKeeps190Characters()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                // The page takes the reported player's name and id.
                Open(h, () => new OtherUserComplaintData("OyunTsetseg", 105));
                Assert.True(h.Phone.WaitFor("#chkAbuseLng"), h.Phone.Screen());
                // The submit that follows is refused and the stored reasons end up as Cheating
                // alone, so this tap leaves no box ticked.
                h.Tap("chkAbuseLng");
                h.Tap("Submit");
                Assert.True(h.Phone.WaitFor("Please tick what the player did."), h.Phone.Screen());
                h.Tap("chkCheating");
                // 200 characters are typed, and the stored complaint keeps only the first 190.
                h.Phone.Type("lblComplaintText", new string('x', 200));
                h.Tap("Submit");
                Assert.True(h.Phone.WaitFor(_ => Closed(h)), h.Phone.Screen());
                var complaint = h.Server.Data.Complaints.Single();
                Assert.Equal(("bold@welmera.test", "oyun@welmera.test", 190), (complaint.From, complaint.About, complaint.Text.Length));
                Assert.Equal(new[] { "Cheating" }, complaint.Reasons);
            }
        }

        [Fact]
        public void HandHistoryListsTheHandsAndShowsOnesRoundsCardsAndActions()
        {
            using (var h = new AppHarness())
            {
                // The hand list is set as the table fills it, newest hand first; the page loads
                // the first entry, 9002, on opening.
                Open(h, () => new PlayerHandHistory
                {
                    IsPageOpen = true, IsTourney = false, HandGameId = "13", TourneyId = "0", Blinds = "5/10",
                    objHandHistoryList = new ObservableCollection<object> { new TableHand { HandNumber = 9002, PlayerName = "BoldBat" }, new TableHand { HandNumber = 9001, PlayerName = "BoldBat" } }
                });
                Assert.True(h.Phone.WaitFor("#lblHandNumber \"Hand 9002\""), h.Phone.Screen());
                var screen = h.Phone.Screen();
                foreach (var text in new[] { "#lblHandBlinds \"5/10\"", "\"Preflop\"", "\"facecards1_51\"", "\"120\"", "\"Pair of Aces\"", "\"HHAction_RAISE\"", "\"OyunTsetseg\"" })
                    Assert.Contains(text, screen);
                // The history image opens the hand list, and tapping a row loads that hand in
                // place of the current one.
                h.Tap("OnClickHandHistoryImage");
                h.Tap("Hands ID: 9001");
                Assert.True(h.Phone.WaitFor("#lblHandNumber \"Hand 9001\""), h.Phone.Screen());
                screen = h.Phone.Screen();
                foreach (var text in new[] { "#lblHandStartTime \"2026-12-12 20:15:03\"", "\"facecards1_7\"", "\"140\"", "\"Two Pair, Kings and Sevens\"" })
                    Assert.Contains(text, screen);

                // A hand kept without its first round has no start: the hand is shown without one and the loader goes.
                lock (h.Server.Gate)
                    h.Server.Data.Hands.Single(x => x.HandId == 9002).Rounds.RemoveAt(0);
                h.Tap("OnClickHandHistoryImage");
                h.Tap("Hands ID: 9002");
                // Success means the hand is shown with an empty start-time label and the list grid
                // has gone, rather than the page staying on the list.
                Assert.True(h.Phone.WaitFor(s => s.Contains("#lblHandNumber \"Hand 9002\"") && s.Contains("#lblHandStartTime") && !s.Contains("#HandHistoryListGrid")), h.Phone.Screen());
                Assert.DoesNotContain("2026-12-12 20:15:03", h.Phone.Screen());
                Assert.DoesNotContain("#PageLoader", h.Phone.Screen());

                // At a tournament's table the hand is asked for with the tournament.
                h.Phone.Ui.Invoke(() => PopupNavigation.Instance.PopAsync());
                // With IsTourney set, the header shows the tournament id, and hand 77 only loads
                // when requested together with tournament 503.
                Open(h, () => new PlayerHandHistory
                {
                    IsPageOpen = true, IsTourney = true, HandGameId = "13", TourneyId = "503", Blinds = "50/100",
                    objHandHistoryList = new ObservableCollection<object> { new TableHand { HandNumber = 77, PlayerName = "BoldBat" } }
                });
                Assert.True(h.Phone.WaitFor("#lblTourId \"Tournament 503\""), h.Phone.Screen());
                Assert.True(h.Phone.WaitFor("\"facecards1_26\""), h.Phone.Screen());
            }
        }

        [Fact]
        public void ReplayerRowOpensTheFilterWhoseSearchListsThePlayersHandsByDateGameAndResult()
        {
            // Hand dates are set relative to 20:00 today, so the date filters give the same rows
            // whatever day the test runs.
            var today = DateTime.Today.AddHours(20);
            using (var h = new AppHarness(data =>
            {
                // Hands 9001 and 9002 start today, 9003 three days ago and 77 twenty days ago;
                // each ends two minutes after it starts.
                foreach (var (id, daysAgo) in new[] { (9001, 0), (9002, 0), (9003, 3), (77, 20) })
                {
                    var hand = data.Hands.Single(x => x.HandId == id);
                    hand.StartDate = today.AddDays(-daysAgo);
                    hand.EndDate = hand.StartDate.AddMinutes(2);
                }
            }))
            {
                h.LoginBold();
                MenuProfileTests.ShowMenu(h);
                h.Tap("Дахин тоглуулагч");
                Assert.True(h.Phone.WaitFor("== SelectHandForVisualizer"), h.Phone.Screen());
                // Counts result rows: each listed hand ends in a won or lost image.
                int Rows(string screen) => screen.Split('\n').Count(line => line.EndsWith("\"VisualizerWon\"") || line.EndsWith("\"VisualizerLost\""));
                void Search(int rows)
                {
                    h.Tap("VisualizerBtnSearch.png");
                    Assert.True(h.Phone.WaitFor(s => Rows(s) == rows), h.Phone.Screen());
                }

                // The first search lists three of the four hands, leaving out the one from twenty
                // days ago.
                Search(3);
                Assert.Contains("\"Omaha\"", h.Phone.Screen());
                h.Tap(today.AddDays(-7).ToString("dd MMM yyyy", CultureInfo.InvariantCulture));
                // After the date taps, the next search finds only the two hands started today.
                h.Tap(today.Day.ToString(CultureInfo.InvariantCulture));
                Assert.True(h.Phone.WaitFor($"Label \"{today.ToString("dd MMM yyyy", CultureInfo.InvariantCulture)}\"\n  Label \"To\""), h.Phone.Screen());
                Search(2);
                Assert.DoesNotContain("\"Omaha\"", h.Phone.Screen());
                h.Tap("All Games");
                // Row 0 of the game list is Texas Hold'em; the won filter image is shown still off
                // beside it.
                h.Phone.Row("ListGameType", 0);
                Assert.True(h.Phone.WaitFor("Label \"Texas Hold'em\"\n  Image \"VisualizerWonOff\""), h.Phone.Screen());
                // With the won filter switched on and the game narrowed, one row remains, a won
                // hand.
                h.Tap("VisualizerWonOff");
                Search(1);
                Assert.Contains("\"VisualizerWon\"", h.Phone.Screen());
                Assert.Contains("\"BoldBat\"", h.Phone.Screen());
                // Back leaves the replayer and returns to the main tabs.
                h.Phone.Back();
                Assert.True(h.Phone.WaitFor("== MainTabPage"), h.Phone.Screen());
            }
        }

        [Fact]
        public void AvatarChosenFromTheOwnProfileBecomesThePlayersPicture()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                // PlayerID is a long, and the chosen avatar becomes the image of ImgPlayerAvatar
                // on this page.
                Open(h, () => new ShowOwnProfileData { PlayerName = "BoldBat", PlayerID = 101L, objEmoji = "7", IsPageOpen = true });
                h.Tap("ImgPlayerAvatar");
                Assert.True(h.Phone.WaitFor("== SetPlayerAvatarPopup"), h.Phone.Screen());
                h.Tap("Avatar3");
                Assert.True(h.Phone.WaitFor("#ImgPlayerAvatar \"Avatar3\""), h.Phone.Screen());
                // The server keeps the picture name keyed by the user's login.
                Assert.Equal("Avatar3", h.Server.Data.Pictures["bold@welmera.test"]);
            }
        }

        [Fact]
        public void OtherPlayersProfileKeepsTheNoteColourTagAndMuteAndSendsAnEmoji()
        {
            using (var h = new AppHarness())
            {
                h.LoginBold();
                var sent = new List<string[]>();
                var colours = new List<string[]>();
                ShowOtherProfileData OpenProfile() => Open(h, () =>
                {
                    var profile = new ShowOtherProfileData { PlayerName = "OyunTsetseg", PlayerID = 105L, SeatNo = 3, ProfileURL = "Avatar5", objEmoji = "3", IsPageOpen = true };
                    profile.PopupCommand += cmd => { lock (sent) sent.Add(cmd); };
                    return profile;
                });
                // The colour is announced over MessagingCenter, not through PopupCommand; the
                // finally block unsubscribes so later tests do not feed this list.
                MessagingCenter.Subscribe<App, string[]>(this, "SetPlayerNoteColor", (app, args) => { lock (colours) colours.Add(args); });
                try
                {
                    OpenProfile();
                    // These figures come from the server's stats for player 105 once the page
                    // loads them.
                    Assert.True(h.Phone.WaitFor("\"3920\""), h.Phone.Screen());
                    Assert.Contains("\"34 %\"", h.Phone.Screen());
                    // Tapping "#FFFF84FF" stores "#ff84ff": the leading FF alpha is dropped and
                    // the hex is lowercased.
                    h.Tap("#FFFF84FF");
                    Assert.True(h.Phone.WaitFor("\"AvatarPurple\""), h.Phone.Screen());
                    h.Phone.Type("Note on this player", "bluffs the river");
                    h.Tap("Mute player");
                    h.Tap("Icon_PopupPageClose");
                    Assert.True(h.Phone.WaitFor(_ => Closed(h)), h.Phone.Screen());
                    // Notes live in a static settings store keyed by player id and are also
                    // written out to PlayerNoteData.
                    var note = SettingsImplementationChanges.ObjPlayerNote[105];
                    Assert.Equal(("#ff84ff", "bluffs the river", true), (note.PlayerColorCode, note.PlayerTagText, note.IsMutePlayer));
                    Assert.Contains("bluffs the river", SettingsImplementationChanges.PlayerNoteData);
                    // The first value is 3, which equals both SeatNo and objEmoji here, so this
                    // check does not tell them apart.
                    Assert.Equal(new[] { "3", "#ff84ff", "105" }, colours.Single());

                    // Reopening reads the stored note back: its text, the mute box ticked and a
                    // tick on the chosen colour.
                    OpenProfile();
                    Assert.True(h.Phone.WaitFor("\"bluffs the river\""), h.Phone.Screen());
                    Assert.Contains("\"CheckBoxOn\"", h.Phone.Screen());
                    Assert.Contains("\"IconTick3\"", h.Phone.Screen());
                    // Sending an emoji closes the profile and raises a single EMOJI command with
                    // the emoji's name last.
                    h.Tap("Throw2");
                    Assert.True(h.Phone.WaitFor(_ => Closed(h)), h.Phone.Screen());
                    Assert.Equal(new[] { "EMOJI", "3", "Throw2" }, sent.Single());
                }
                finally
                {
                    MessagingCenter.Unsubscribe<App, string[]>(this, "SetPlayerNoteColor");
                }
            }
        }

        [Fact]
        public void TableExitAsksAgainInAHandAndSendsExitOnlyOnExit()
        {
            using (var h = new AppHarness())
            {
                var sent = new List<string[]>();
                TableExitPopup OpenExit(bool inGame) => Open(h, () =>
                {
                    var exit = new TableExitPopup { IsInGame = inGame, IsPageOpen = true };
                    exit.PopupCommand += cmd => { lock (sent) sent.Add(cmd); };
                    return exit;
                });
                var popup = OpenExit(true);
                // IsInGame adds the warning about the running hand in front of the question.
                Assert.Contains("#TableExitMessage \"You are in the middle of a hand.\\n Are you sure want to leave the table.\"", h.Phone.Screen());
                h.Tap("ImgCancel");
                Assert.True(h.Phone.WaitFor(_ => Closed(h)), h.Phone.Screen());
                // Cancel closes the popup, clears IsPageOpen and sends no command.
                Assert.False(popup.IsPageOpen);
                Assert.Empty(sent);
                OpenExit(false);
                Assert.Contains("#TableExitMessage \"Are you sure want to leave the table.\"", h.Phone.Screen());
                // Only the exit button raises EXITTABLE, once, before the popup closes.
                h.Tap("ImgExit");
                Assert.True(h.Phone.WaitFor(_ => Closed(h)), h.Phone.Screen());
                Assert.Equal(new[] { "EXITTABLE" }, sent.Single());
            }
        }

        [Fact]
        public void TourneyInfoListsTheRunningTournamentsFigures()
        {
            using (var h = new AppHarness())
            {
                Open(h, () => new TourneyInfo { IsPageOpen = true, TourneyId = "503", MyRank = "Rank 1/2" });
                // The average stack label appears with the loaded figures, so the rows are checked
                // after it shows.
                Assert.True(h.Phone.WaitFor("\"Average Stack : \""), h.Phone.Screen());
                var rows = h.Phone.Screen();
                foreach (var text in new[] { "\"Texas Hold'em\"", "\"1/2\"", "\"50/100\"", "\"100/200\"", "\"100\"", "\"4200\"", "\"3000\"" })
                    Assert.Contains(text, rows);
            }
        }
    }
}
