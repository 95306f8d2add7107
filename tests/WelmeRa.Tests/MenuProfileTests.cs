/*
 * Exercises the side menu, the settings popups, feedback, contact, profile and two standalone
 * views through the harness's phone. It checks both what the screen shows and what was stored in
 * the settings class or on the test server. The helpers build on each other: OpenMenu logs in and
 * opens the menu, OpenSetting goes on into one settings row, and Reopen returns to a row after a
 * save or back to prove values survived. Tests that subscribe to MessagingCenter remove the
 * subscription in a finally block, since the center is shared by the whole process. Screen text is
 * matched on markers such as "== Page", "#Id" and quoted labels.
 */
using System.Collections.Generic;
using System.Linq;
using Plugin.SimpleAudioPlayer;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.Menu;
using Xamarin.Forms;
using Xunit;
using Settings = WelmeRa.UtilityClasses.SettingsImplementationChanges;

namespace WelmeRa.Tests
{
    public class MenuProfileTests
    {
        /// <summary>Logs the real-money player in and opens the side menu on the home lobby.</summary>
        static AppHarness OpenMenu()
        {
            // The caller owns the returned harness and disposes it with a using block.
            var h = new AppHarness();
            h.LoginBold();
            ShowMenu(h);
            return h;
        }

        /// <summary>The menu button opens the side menu again: each row closes it.</summary>
        internal static void ShowMenu(AppHarness h)
        {
            h.Tap("BtnMenu");
            // The quoted settings row label appearing on screen is taken as proof that the menu is
            // open.
            Assert.True(h.Phone.WaitFor("\"Тохиргоо\""), h.Phone.Screen());
        }

        /// <summary>Opens a row of the menu's settings list.</summary>
        static AppHarness OpenSetting(string row, string page)
        {
            var h = OpenMenu();
            h.Tap("Тохиргоо");
            // The settings tap opens the settings list, and the named row then opens its page,
            // which is matched by its "== " marker.
            h.Tap(row);
            Assert.True(h.Phone.WaitFor("== " + page), h.Phone.Screen());
            return h;
        }

        static void Reopen(AppHarness h, string row, string page)
        {
            // After a save or a back tap the app returns to the settings list. Waiting for it
            // first keeps the next tap from being made before the list is shown.
            Assert.True(h.Phone.WaitFor("== SettingPopup"), h.Phone.Screen());
            h.Tap(row);
            Assert.True(h.Phone.WaitFor("== " + page), h.Phone.Screen());
        }

        [Fact]
        public void MenuRowsOpenSettingsFeedbackProfileAndTellTheReplayer()
        {
            using (var h = OpenMenu())
            {
                var replayer = new List<string[]>();
                // The handler runs on the thread that sends the message, so the list is locked
                // both here and where it is counted.
                MessagingCenter.Subscribe<App, string[]>(this, "OPENVISUALIZERFILTER", (app, args) => { lock (replayer) replayer.Add(args); });
                try
                {
                    h.Tap("Тохиргоо");
                    Assert.True(h.Phone.WaitFor("== SettingPopup"), h.Phone.Screen());
                    // Each page is closed and the menu shown again, because a row tap closes the
                    // menu.
                    h.Tap("ImgClosePopup");
                    ShowMenu(h);
                    h.Tap("Санал хүсэлт");
                    Assert.True(h.Phone.WaitFor("== SendFeedback"), h.Phone.Screen());
                    h.Tap("ImgClosePopup");
                    ShowMenu(h);
                    h.Tap("Профайл");
                    Assert.True(h.Phone.WaitFor("== ProfilePage"), h.Phone.Screen());
                    h.Tap("ImgBack");
                    ShowMenu(h);
                    h.Tap("Гарах");
                    // Logout asks for confirmation and names the player's e-mail. ImgNo declines,
                    // so the app stays on the home lobby.
                    Assert.True(h.Phone.WaitFor("bold@welmera.test, do you want to log out?"), h.Phone.Screen());
                    h.Tap("ImgNo");
                    Assert.True(h.Phone.WaitFor("== MainTabPage > HomeLobby"), h.Phone.Screen());
                    // The replayer's filter opens over the menu, so it comes last.
                    ShowMenu(h);
                    h.Tap("Дахин тоглуулагч");
                    Assert.True(h.Phone.WaitFor(_ => { lock (replayer) return replayer.Count == 1; }));
                    // The replayer's filter is opened with a single argument, "0".
                    Assert.Equal(new[] { "0" }, replayer[0]);
                }
                finally
                {
                    // Removing the subscription stops later tests' messages from reaching this
                    // test's list.
                    MessagingCenter.Unsubscribe<App, string[]>(this, "OPENVISUALIZERFILTER");
                }
            }
        }

        [Fact]
        public void ExitLogsOutToTheLoginPageWhereAnotherAccountLogsIn()
        {
            using (var h = OpenMenu())
            {
                h.Tap("Гарах");
                // ImgYes confirms the logout.
                h.Tap("ImgYes");
                Assert.True(h.Phone.WaitFor("== LoginPage"), h.Phone.Screen());
                Assert.True(h.Phone.WaitFor(_ => { lock (h.Server.Gate) return h.Server.LoginDetails.Any(d => d.Contains("LOGGED OUT")); }));
                // The server must show no one online before the second account logs in.
                Assert.True(h.Phone.WaitFor(_ => h.Server.OnlineCount() == 0));
                h.Login("saraa@welmera.test", "Saraa#2024");
                Assert.True(h.Phone.WaitFor("== MainTabPage"), h.Phone.Screen());
                // The second account's 10000 play chips replace the first player's balance in the
                // shared view model.
                Assert.True(h.Phone.WaitFor(_ => App.objMainUserViewModel.PlayerChip == 10000));
            }
        }

        [Fact]
        public void SettingsAndProfileOpenTheSitesPages()
        {
            using (var h = OpenSetting("lblPrivacyPolicy", "ProfileWebView"))
            {
                var site = ModCommon.BaseURL;
                // Each legal page's address is the site's base URL plus a fixed path.
                Assert.True(h.Phone.WaitFor(site + "/app/privacy-policy.asp"), h.Phone.Screen());
                h.Tap("ImgClosePopup");
                h.Tap("lblFairGaming");
                Assert.True(h.Phone.WaitFor(site + "/app/fair-gaming.asp"), h.Phone.Screen());
                h.Tap("ImgClosePopup");
                h.Tap("lblTerms");
                Assert.True(h.Phone.WaitFor(site + "/app/terms.asp"), h.Phone.Screen());
                h.Tap("ImgClosePopup");
                // The first close dismisses the web view and the second dismisses the settings
                // list, so the menu can be opened again.
                h.Tap("ImgClosePopup");
                ShowMenu(h);
                h.Tap("Профайл");
                h.Tap("lblMyAccount");
                // Only the prefix is matched, because the session id after sid= is not a fixed
                // value.
                Assert.True(h.Phone.WaitFor(site + "/myaccount/setSession2.asp?sid="), h.Phone.Screen());
            }
        }

        [Fact]
        public void GeneralSettingsAreSavedAndShownAgain()
        {
            using (var h = OpenSetting("lblGeneralSetting", "GeneralSettingPopupPage"))
            {
                // Both toggles are tapped and then saved together.
                h.Tap("BinvitationBtn");
                h.Tap("ExitBtn");
                h.Tap("lblSaveButton");
                Assert.True(h.Phone.WaitFor("Ерөнхий тохиргоог амжилттай хадгаллаа!!!"), h.Phone.Screen());
                Assert.True(Settings.IsBlockInvite);
                Assert.Equal("YES", Settings.ShowLangPopup);
                Reopen(h, "lblGeneralSetting", "GeneralSettingPopupPage");
                // The reopened popup shows both saved toggles with their id followed by 1.
                Assert.True(h.Phone.WaitFor("#BinvitationBtn1"), h.Phone.Screen());
                Assert.Contains("#ExitBtn1", h.Phone.Screen());
                h.Tap("DisableBtn");
                // Back leaves without saving, so the Disable toggle comes back unticked and the
                // stored value stays false.
                h.Tap("LblBack");
                Reopen(h, "lblGeneralSetting", "GeneralSettingPopupPage");
                // The trailing space matches the id without the suffix: it matches "#DisableBtn "
                // but not "#DisableBtn1".
                Assert.True(h.Phone.WaitFor("#DisableBtn "), h.Phone.Screen());
                Assert.DoesNotContain("#DisableBtn1", h.Phone.Screen());
                Assert.False(Settings.IsDisablePopup);
            }
        }

        [Fact]
        public void ChatColoursFontSizeAndEmoticonsAreSavedRestoredAndReset()
        {
            using (var h = OpenSetting("lblChatSetting", "ChatSettingPopup"))
            {
                h.Tap("DealerChatPicker");
                Assert.True(h.Phone.WaitFor("#ColorItemList"), h.Phone.Screen());
                // Row 4 of the colour list shows in the picker as #FFFF0000.
                h.Phone.Row("ColorItemList", 4);
                Assert.True(h.Phone.WaitFor("#DealerChatPicker \"#FFFF0000\""), h.Phone.Screen());
                h.Tap("FontSizePicker");
                h.Tap("Large");
                h.Tap("lblDisableEmo");
                h.Tap("lblSaveButton");
                Assert.True(h.Phone.WaitFor("Chat settings saved successfully!!!"), h.Phone.Screen());
                // The picker's eight-digit colour is stored as six digits without the leading FF,
                // so #FFFF0000 is stored as #FF0000. Large is stored together with size 18.
                Assert.Equal(("#FF0000", "Large", "18", true), (Settings.DColor, Settings.ChatFontSizeText, Settings.ChatFontSize, Settings.DisableEmoticons));
                Reopen(h, "lblChatSetting", "ChatSettingPopup");
                Assert.True(h.Phone.WaitFor("#DealerChatPicker \"#FFFF0000\""), h.Phone.Screen());
                Assert.Contains("\"Large\"", h.Phone.Screen());
                Assert.Contains("#Check ", h.Phone.Screen());
                h.Tap("IconReset");
                // Reset applies at once, before any save. The picker returns to #FF00FFFF, the
                // stored colour to #00ffff, the font to Small at size 12, and emoticons are
                // enabled again.
                Assert.True(h.Phone.WaitFor("#DealerChatPicker \"#FF00FFFF\""), h.Phone.Screen());
                Assert.Equal(("#00ffff", "Small", "12", false), (Settings.DColor, Settings.ChatFontSizeText, Settings.ChatFontSize, Settings.DisableEmoticons));
            }
        }

        [Fact]
        public void SoundChoicesAreSavedMuteAllTicksEveryRowAndResetMutes()
        {
            using (var h = OpenSetting("lblSoundSetting", "SoundSettingPopupPage"))
            {
                Assert.True(h.Phone.WaitFor("\"Bet\""), h.Phone.Screen());
                // Rows 6 and 8 of the sound list are the Bet and Fold choices, as the flags
                // checked after the save show.
                h.Phone.Row("SoundList", 6);
                h.Phone.Row("SoundList", 8);
                h.Tap("lblSaveButton");
                Assert.True(h.Phone.WaitFor("Дууны тохиргоог амжилттай хадгаллаа!!!"), h.Phone.Screen());
                Assert.True(Settings.IsPlayerBet && Settings.IsPlayerFold);
                Assert.False(Settings.IsPlayerCheck || Settings.IsMuteAll);
                Reopen(h, "lblSoundSetting", "SoundSettingPopupPage");
                // Split gives one more piece than there are matches, so two "RadioBtn2" markers
                // give three pieces and pass. Both saved rows must show as ticked.
                Assert.True(h.Phone.WaitFor(s => s.Split("RadioBtn2").Length - 1 == 2), h.Phone.Screen());
                h.Tap("Бүх дууг хаах");
                // Mute all clears every row's marker. Back then discards that change, leaving the
                // stored flags as they were saved.
                Assert.True(h.Phone.WaitFor(s => !s.Contains("RadioBtn1")), h.Phone.Screen());
                h.Tap("LblBack");
                Assert.False(Settings.IsMuteAll || Settings.IsPlayerCheck);
                Reopen(h, "lblSoundSetting", "SoundSettingPopupPage");
                // Reset writes the defaults, mute all included, straight into the settings before
                // any save. The save that follows returns to the settings list with the check and
                // card-deal sounds also on.
                h.Tap("IconReset");
                Assert.True(h.Phone.WaitFor("#RB_MuteImage "), h.Phone.Screen());
                Assert.True(Settings.IsMuteAll);
                h.Tap("lblSaveButton");
                Assert.True(h.Phone.WaitFor("== SettingPopup"), h.Phone.Screen());
                Assert.True(Settings.IsMuteAll && Settings.IsPlayerCheck && Settings.IsCardDeal);
            }
        }

        [Fact]
        public void TheSpeakerOfARowPlaysItsSound()
        {
            using (var h = OpenSetting("lblSoundSetting", "SoundSettingPopupPage"))
            {
                // Played keeps growing across tests, so its count is taken first and the test
                // waits for the count to grow.
                var played = CrossSimpleAudioPlayer.Played.Count;
                // The speaker at index 6 belongs to the Bet row, whose file must be the last one
                // played.
                h.Tap("sound_on", 6);
                Assert.True(h.Phone.WaitFor(_ => { lock (CrossSimpleAudioPlayer.Played) return CrossSimpleAudioPlayer.Played.Count > played; }));
                Assert.Equal("BET.mp3", CrossSimpleAudioPlayer.Played.Last());
            }
        }

        [Fact]
        public void TableThemeIsSavedAndTheTablesAreTold()
        {
            using (var h = OpenSetting("lblThemeSetting", "ThemeSettingPopupPage"))
            {
                var told = 0;
                // told is raised on the sending thread. It is read only after the save message
                // appears, by which time the one notice has been sent.
                MessagingCenter.Subscribe<App>(this, "ChangeTableTheme", app => told++);
                try
                {
                    Assert.True(h.Phone.WaitFor("\"GameTable3\""), h.Phone.Screen());
                    // Row 1 of the table list picks GameTable2, and row 2 of the back-card list
                    // picks backcard3.
                    h.Phone.Row("TableItemList", 1);
                    h.Phone.Row("BackCardItemList", 2);
                    h.Tap("lblSaveButton");
                    Assert.True(h.Phone.WaitFor("Загварын тохиргоог амжилттай хадгаллаа!!!"), h.Phone.Screen());
                    Assert.Equal(1, told);
                    Assert.Equal(("GameTable2", "facecards1", "backcard3"), (Settings.TABLENAME, Settings.CARDDECK, Settings.BACKCARDNAME));
                    // A deck card's name joins the deck name and the card index: deck facecards1
                    // with index 0 gives facecards1_0.
                    Assert.Equal("facecards1_0", ModCommon.GetDeckCard(0));
                    Reopen(h, "lblThemeSetting", "ThemeSettingPopupPage");
                    Assert.True(h.Phone.WaitFor(s => s.Contains("\"GameTable2\"\n") && s.Split("IconTick3").Length - 1 == 3), h.Phone.Screen());
                }
                finally
                {
                    MessagingCenter.Unsubscribe<App>(this, "ChangeTableTheme");
                }
            }
        }

        [Fact]
        public void ChosenLanguageRestartsAtTheLoginPageInThatLanguage()
        {
            // An empty showLangPopup starts the app on the language page instead of the login
            // page.
            using (var h = new AppHarness(showLangPopup: ""))
            {
                Assert.True(h.Phone.WaitFor("== NavigationPage > LanguagePageIOS"), h.Phone.Screen());
                h.Tap("HindiBtn");
                h.Tap("btnConfirm");
                Assert.True(h.Phone.WaitFor("== LoginPage"), h.Phone.Screen());
                Assert.Contains("[ईमेल]", h.Phone.Screen());
                Assert.Contains("\"लॉग इन\"", h.Phone.Screen());
                // Confirming stores the language code and turns the language popup off.
                Assert.Equal(("hi", "NO"), (Settings.Lang, Settings.ShowLangPopup));
                h.Login("bold@welmera.test", "Bold#2024");
                h.CloseNotifications();
            }
        }

        [Fact]
        public void FeedbackHistoryListsThePlayersMessagesAndShowsOne()
        {
            using (var h = OpenMenu())
            {
                h.Tap("Санал хүсэлт");
                h.Tap("lblFeedback");
                Assert.True(h.Phone.WaitFor("== FeedbackRecordList"), h.Phone.Screen());
                Assert.True(h.Phone.WaitFor("\"Game\""), h.Phone.Screen());
                Assert.Contains("\"Payment\"", h.Phone.Screen());
                // Row 1 opens a message whose subject, Deposit not credited, the detail page must
                // show.
                h.Phone.Row("FeedBackListView", 1);
                Assert.True(h.Phone.WaitFor("== DetailedFeedbackMessage"), h.Phone.Screen());
                Assert.Contains("\"Deposit not credited\"", h.Phone.Screen());
            }
        }

        [Fact]
        public void FeedbackIsSent()
        {
            using (var h = OpenMenu())
            {
                h.Tap("Санал хүсэлт");
                h.Tap("LblSubmitButton");
                // Submitting with no type and no text is refused with a prompt.
                Assert.True(h.Phone.WaitFor("Please choose the kind of feedback and write your message."), h.Phone.Screen());
                // Picker index 2 is stored on the server as the Technical type.
                h.Phone.Pick("FeedbackTypePicker", 2);
                h.Phone.Type("FeedbackMessageEditor", "The app closes when I rotate the phone");
                h.Tap("LblSubmitButton");
                Assert.True(h.Phone.WaitFor("Thank you, your feedback is sent."), h.Phone.Screen());
                Assert.True(h.Phone.WaitFor("== MainTabPage"), h.Phone.Screen());
                // The server's feedback store is read under its Gate lock, and the last entry for
                // the player is the one just sent.
                lock (h.Server.Gate)
                {
                    var last = h.Server.Data.Feedback["bold@welmera.test"].Last();
                    Assert.Equal(("Technical", "The app closes when I rotate the phone"), (last.FeedbackTypeDetail, last.Message));
                }
            }
        }

        [Fact]
        public void ContactShowsTheVersionAndMailsTheSite()
        {
            using (var h = OpenSetting("lblContactheader", "ContactPopup"))
            {
                // The version label is "V " followed by the app's current version.
                Assert.Contains("#lblVersionNumber \"V " + ModCommon.CurrentVersion + "\"", h.Phone.Screen());
                Assert.Contains("#lblPokerEmail \"care@cardroom.example\"", h.Phone.Screen());
                h.Tap("lblPokerEmail");
                // Tapping the e-mail opens a mailto link, which the phone records in Opened.
                Assert.True(h.Phone.WaitFor(_ => h.Phone.Opened.Contains("mailto:care@cardroom.example")));
            }
        }

        [Fact]
        public void PasswordIsChangedWithTheOtpAndTheNewOneLogsIn()
        {
            using (var h = OpenMenu())
            {
                h.Tap("Профайл");
                h.Tap("lblChangePass");
                Assert.True(h.Phone.WaitFor("== Changepassword"), h.Phone.Screen());
                h.Phone.Type("ISDCode", "976");
                h.Phone.Type("MobileNo", "99112233");
                h.Tap("Btn_SendMobileOTP");
                // The ISD code and the number are joined after a plus sign: 976 and 99112233 give
                // +97699112233.
                Assert.True(h.Phone.WaitFor("The OTP is sent to +97699112233."), h.Phone.Screen());
                // The OTP is read from the server's profile store, since the test cannot receive
                // the message itself.
                var otp = h.Server.Profile.Otp("bold@welmera.test");
                h.Phone.Type("OTP", otp);
                h.Phone.Type("EntryCurrentPass", "Bold#2024");
                h.Phone.Type("EntryNewpass", "Bold#2025x");
                // The strength label updates as the new password is typed.
                Assert.True(h.Phone.WaitFor("\"Strong\""), h.Phone.Screen());
                h.Phone.Type("EntryConpass", "Bold#2025y");
                h.Tap("lblSaveButton");
                // With the correct OTP but a confirmation that does not match, the save is
                // refused.
                Assert.True(h.Phone.WaitFor("The new password and its confirmation do not match."), h.Phone.Screen());
                h.Phone.Type("EntryConpass", "Bold#2025x");
                // Any code other than the real OTP will do. Switching between two values makes
                // sure the wrong code never equals the real one.
                h.Phone.Type("OTP", otp == "123456" ? "654321" : "123456");
                h.Tap("lblSaveButton");
                Assert.True(h.Phone.WaitFor("Wrong OTP"), h.Phone.Screen());
                h.Phone.Type("OTP", otp);
                h.Tap("lblSaveButton");
                Assert.True(h.Phone.WaitFor("Your password is changed."), h.Phone.Screen());
                Assert.True(h.Phone.WaitFor("== ProfilePage"), h.Phone.Screen());
                h.Tap("ImgBack");
                ShowMenu(h);
                h.Tap("Гарах");
                h.Tap("ImgYes");
                Assert.True(h.Phone.WaitFor("== LoginPage"), h.Phone.Screen());
                // The new password logs in.
                h.Login("bold@welmera.test", "Bold#2025x");
                h.CloseNotifications();
            }
        }

        [Fact]
        public void ProfilePageShowsThePlayersData()
        {
            using (var h = OpenMenu())
            {
                h.Tap("Профайл");
                Assert.True(h.Phone.WaitFor("#lblNickname \"BoldBat\""), h.Phone.Screen());
                var screen = h.Phone.Screen();
                // n2 formats 2500.5 with two decimals and the current culture's group separator,
                // for example 2,500.50 under an English culture.
                foreach (var shown in new[] { "\"bold@welmera.test\"", "\"User ID : 101\"", "\"Ulaanbaatar\"", "\"Mongolia\"", "\"VIP level 3\"", $"\"Chips {2500.5:n2}\"" })
                    Assert.Contains(shown, screen);
            }
        }

        /// <summary>Shows a view that no built page places yet on a page of its own.</summary>
        static void ShowAlone(AppHarness h, System.Func<View> make)
            => h.Phone.Ui.Invoke(() => Application.Current.MainPage.Navigation.PushModalAsync(new ContentPage { Content = make() }));

        [Fact]
        public void CareerMenuRowsRaiseTheirGameTypeAndTickOneRow()
        {
            using (var h = new AppHarness())
            {
                var raised = new List<string>();
                ShowAlone(h, () =>
                {
                    var menu = new CareerMainMenu();
                    menu.ClubItemClicked += type => raised.Add(type);
                    return menu;
                });
                // Of these five taps, only Omaha RIT, SNG and Texas Holdem raise an event, as the
                // expected list shows. Tournament and Ring Game raise nothing.
                h.Tap("Omaha RIT");
                h.Tap("Tournament");
                h.Tap("SNG");
                h.Tap("Ring Game");
                Assert.True(h.Phone.WaitFor("\"Texas Holdem\""), h.Phone.Screen());
                // No row is ticked until Texas Holdem is tapped.
                Assert.DoesNotContain("RadioBtn2", h.Phone.Screen());
                h.Tap("Texas Holdem");
                // raised is read on the UI thread, where the tap handler adds to it.
                Assert.Equal(new[] { "CashGameOmahaRTI", "GlobalSNG", "CashGameTexas" }, h.Phone.Ui.Invoke(() => raised.ToList()));
                // After the tap, exactly one row is ticked.
                Assert.True(h.Phone.WaitFor(s => s.Split("RadioBtn2").Length - 1 == 1), h.Phone.Screen());
            }
        }

        [Fact]
        public void GameTypeListShowsTheServersGameTypesAndATapRaisesOne()
        {
            using (var h = new AppHarness())
            {
                var raised = new List<string>();
                ShowAlone(h, () =>
                {
                    var list = new GameTypeList();
                    list.OnSelectGameType += (name, id) => raised.Add(name + "|" + id);
                    return list;
                });
                // The list is filled from the server's game types, so the test waits until one of
                // them shows.
                Assert.True(h.Phone.WaitFor("\"Omaha Hi-Lo\""), h.Phone.Screen());
                h.Phone.Row("ListGameType", 2);
                // The event passes the type's name and id, which the test joins as name|id.
                Assert.Equal(new[] { "Omaha|O" }, h.Phone.Ui.Invoke(() => raised.ToList()));
            }
        }
    }
}
