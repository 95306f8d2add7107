/*
 * Backs the player's settings pages. Stored choices are read from SettingsImplementationChanges
 * into bindable properties, and the rows the pickers show are built from them. The chat-colour,
 * sound and theme lists are rebuilt by their Show methods, which run synchronously and return a
 * completed task. Feedback, profile, picture and password calls each start from Request(), a fresh
 * filter with the skin and e-mail, and treat STATUS "Successfull" as success. On success they
 * write results into App.objMainUserViewModel; otherwise they show STATUS as a toast. The
 * change-password form keeps IsEnableSendOTP current by announcing it from each setter it reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.WebCall;
using Xamarin.Forms;
using Settings = WelmeRa.UtilityClasses.SettingsImplementationChanges;

namespace WelmeRa.ViewModels.Profile
{
    /// <summary>The state of the player's settings pages, feedback, profile and password change, and their web calls.</summary>
    public class ProfilePageViewModel : ChangePropertyClass
    {
        /// <summary>A row of the sound list, or a colour of the chat pickers: ticked at ImageOpacity2 1, unticked at ImageOpacity1 1.</summary>
        public class AllSoundType : ChangePropertyClass
        {
            /// <summary>
            /// Rows start unticked: ImageOpacity1 1 and ImageOpacity2 0.
            /// </summary>
            private int imageOpacity1 = 1, imageOpacity2;
            public string SoundID { get; set; }
            public string SoundName { get; set; }
            public string BackColor { get; set; }
            public int ImageOpacity1 { get => imageOpacity1; set => SetProperty(ref imageOpacity1, value); }
            public int ImageOpacity2 { get => imageOpacity2; set => SetProperty(ref imageOpacity2, value); }
        }

        /// <summary>A tile of the table theme (a table, a face-card deck or a card back), ticked at ImageOpacity2 1.</summary>
        public class AllThemeType : ChangePropertyClass
        {
            private int imageOpacity2;
            public string TableName { get; set; }
            public string CardName { get; set; }
            public string BackCardName { get; set; }
            public int ImageOpacity2 { get => imageOpacity2; set => SetProperty(ref imageOpacity2, value); }
        }

        #region General and language
        private bool isDisablePopup, isEnableSponsor, isBlockInvite, isPopTable;
        private string langStatus, selectedLang;
        public bool IsDisablePopup { get => isDisablePopup; set => SetProperty(ref isDisablePopup, value); }
        public bool IsEnableSponsor { get => isEnableSponsor; set => SetProperty(ref isEnableSponsor, value); }
        public bool IsBlockInvite { get => isBlockInvite; set => SetProperty(ref isBlockInvite, value); }
        public bool IsPopTable { get => isPopTable; set => SetProperty(ref isPopTable, value); }
        public string LangStatus { get => langStatus; set => SetProperty(ref langStatus, value); }
        public string SelectedLang { get => selectedLang; set => SetProperty(ref selectedLang, value); }
        #endregion

        #region Chat
        /// <summary>
        /// Nine colours; ColorRows numbers them "0" to "8" in this order.
        /// </summary>
        private static readonly string[] ChatColors = { "#00ffff", "#FFFFFF", "#FFFF00", "#FF8000", "#FF0000", "#00FF00", "#FF00FF", "#8080FF", "#C0C0C0" };
        /// <summary>
        /// The chat font starts at "Small" with size "12".
        /// </summary>
        private string selectedDealerColor, selectedPlayerColor, selectedWinningTextColor, selectedFontColor, selectedThemeColor, chatFontSizeText = "Small", chatFontSize = "12";
        private bool disableEmo;
        public string SelectedDealerColor { get => selectedDealerColor; set => SetProperty(ref selectedDealerColor, value); }
        public string SelectedPlayerColor { get => selectedPlayerColor; set => SetProperty(ref selectedPlayerColor, value); }
        public string SelectedWinningTextColor { get => selectedWinningTextColor; set => SetProperty(ref selectedWinningTextColor, value); }
        public string SelectedFontColor { get => selectedFontColor; set => SetProperty(ref selectedFontColor, value); }
        public string SelectedThemeColor { get => selectedThemeColor; set => SetProperty(ref selectedThemeColor, value); }
        public string ChatFontSizeText { get => chatFontSizeText; set => SetProperty(ref chatFontSizeText, value); }
        public string ChatFontSize { get => chatFontSize; set => SetProperty(ref chatFontSize, value); }
        public bool DisableEmo { get => disableEmo; set => SetProperty(ref disableEmo, value); }
        /// <summary>
        /// These lists have private setters and raise no change notice. The Show methods replace
        /// them, so the page reads them after awaiting.
        /// </summary>
        public List<AllSoundType> _ChooseDealerColor { get; private set; }
        public List<AllSoundType> _ChoosePlayerColor { get; private set; }
        public List<AllSoundType> _ChooseWinningTextColor { get; private set; }

        /// <summary>The colours a chat text can take, the stored one ticked.</summary>
        private static List<AllSoundType> ColorRows(string stored) => ChatColors.Select((color, i) => new AllSoundType
        {
            SoundID = i.ToString(),
            BackColor = color,
            ImageOpacity2 = string.Equals(color, stored, StringComparison.OrdinalIgnoreCase) ? 1 : 0
        }).ToList();

        public Task ShowDealerColorList()
        {
            // The dealer, player and winning-text lists share ColorRows and differ only in the
            // stored setting they tick.
            _ChooseDealerColor = ColorRows(Settings.DColor);
            return Task.CompletedTask;
        }

        public Task ShowPlayerColorList()
        {
            _ChoosePlayerColor = ColorRows(Settings.PColor);
            return Task.CompletedTask;
        }

        public Task ShowWinningTextColorList()
        {
            _ChooseWinningTextColor = ColorRows(Settings.WColor);
            return Task.CompletedTask;
        }
        #endregion

        #region Sounds
        /// <summary>
        /// The volume label starts at "1".
        /// </summary>
        private string lblVolumeText = "1";
        private bool isMuteAll, isTurnEnd, isCardShuffle, isYourTurn, isChipMove, isCardDeal, isPlayerCheck, isPlayerBet, isPlayerRaise, isPlayerFold, isPlayerAllIn;
        private IEnumerable<AllSoundType> soundList;
        public string lblVolume { get => lblVolumeText; set => SetProperty(ref lblVolumeText, value); }
        public bool IsMuteAll { get => isMuteAll; set => SetProperty(ref isMuteAll, value); }
        public bool IsTurnEnd { get => isTurnEnd; set => SetProperty(ref isTurnEnd, value); }
        public bool IsCardShuffle { get => isCardShuffle; set => SetProperty(ref isCardShuffle, value); }
        public bool IsYourTurn { get => isYourTurn; set => SetProperty(ref isYourTurn, value); }
        public bool IsChipMove { get => isChipMove; set => SetProperty(ref isChipMove, value); }
        public bool IsCardDeal { get => isCardDeal; set => SetProperty(ref isCardDeal, value); }
        public bool IsPlayerCheck { get => isPlayerCheck; set => SetProperty(ref isPlayerCheck, value); }
        public bool IsPlayerBet { get => isPlayerBet; set => SetProperty(ref isPlayerBet, value); }
        public bool IsPlayerRaise { get => isPlayerRaise; set => SetProperty(ref isPlayerRaise, value); }
        public bool IsPlayerFold { get => isPlayerFold; set => SetProperty(ref isPlayerFold, value); }
        public bool IsPlayerAllIn { get => isPlayerAllIn; set => SetProperty(ref isPlayerAllIn, value); }
        public IEnumerable<AllSoundType> SoundList { get => soundList; set => SetProperty(ref soundList, value); }

        /// <summary>
        /// The two opacities are always opposite: a ticked row has 0/1, an unticked one 1/0.
        /// </summary>
        private static AllSoundType SoundRow(string soundId, string soundName, bool ticked)
            => new AllSoundType { SoundID = soundId, SoundName = soundName, ImageOpacity1 = ticked ? 0 : 1, ImageOpacity2 = ticked ? 1 : 0 };

        /// <summary>The game's sounds, each ticked as its stored choice; mute-all and the volume are the page's to load.</summary>
        public Task ShowSoundList()
        {
            // The toggles are loaded from the settings first, and the rows below are built from
            // these same properties, so the rows and toggles agree.
            IsYourTurn = Settings.IsYourTurn;
            IsTurnEnd = Settings.IsTurnEnd;
            IsCardShuffle = Settings.IsCardShuffle;
            IsCardDeal = Settings.IsCardDeal;
            IsChipMove = Settings.IsChipMove;
            IsPlayerCheck = Settings.IsPlayerCheck;
            IsPlayerBet = Settings.IsPlayerBet;
            IsPlayerRaise = Settings.IsPlayerRaise;
            IsPlayerFold = Settings.IsPlayerFold;
            IsPlayerAllIn = Settings.IsPlayerAllIn;
            // Each SoundID is the key a row carries; the name is the text shown.
            SoundList = new List<AllSoundType>
            {
                SoundRow("YOURTURN", "Your turn", IsYourTurn),
                SoundRow("ENDTURN", "Turn ends", IsTurnEnd),
                SoundRow("CARDSHUFF", "Card shuffle", IsCardShuffle),
                SoundRow("DEALCARD", "Deal cards", IsCardDeal),
                SoundRow("POT", "Chips to the pot", IsChipMove),
                SoundRow("CHECK", "Check", IsPlayerCheck),
                SoundRow("BET", "Bet", IsPlayerBet),
                SoundRow("RAISE", "Raise", IsPlayerRaise),
                SoundRow("FOLD", "Fold", IsPlayerFold),
                SoundRow("ALLIN", "All-in", IsPlayerAllIn)
            };
            return Task.CompletedTask;
        }
        #endregion

        #region Table theme
        private string selectedTable, selectedFaceCard, selectedBackCard;
        public string SelectedTable { get => selectedTable; set => SetProperty(ref selectedTable, value); }
        public string SelectedFaceCard { get => selectedFaceCard; set => SetProperty(ref selectedFaceCard, value); }
        public string SelectedBackCard { get => selectedBackCard; set => SetProperty(ref selectedBackCard, value); }
        public List<AllThemeType> TableList { get; private set; }
        public List<AllThemeType> CardList { get; private set; }
        public List<AllThemeType> BackCardList { get; private set; }

        /// <summary>The three choices of one part of the theme ("GameTable1".."GameTable3" and so on), the stored one ticked.</summary>
        private static List<AllThemeType> ThemeRows(string prefix, string stored, Action<AllThemeType, string> name) => Enumerable.Range(1, 3).Select(i =>
        {
            // The match is exact and case-sensitive, unlike the colour rows. With prefix
            // "GameTable", a stored "GameTable2" ticks the second tile; a stored name outside the
            // three ticks none.
            var row = new AllThemeType { ImageOpacity2 = prefix + i == stored ? 1 : 0 };
            // The callback fills only the name field of its own list, so TableList rows leave
            // CardName and BackCardName null, and so on.
            name(row, prefix + i);
            return row;
        }).ToList();

        public Task ShowTableList()
        {
            // The selection is copied from the settings before the rows are built, so the ticked
            // tile and SelectedTable start equal.
            SelectedTable = Settings.TABLENAME;
            TableList = ThemeRows("GameTable", SelectedTable, (row, name) => row.TableName = name);
            return Task.CompletedTask;
        }

        public Task ShowFaceCardList()
        {
            SelectedFaceCard = Settings.CARDDECK;
            CardList = ThemeRows("facecards", SelectedFaceCard, (row, name) => row.CardName = name);
            return Task.CompletedTask;
        }

        public Task ShowBackCardList()
        {
            SelectedBackCard = Settings.BACKCARDNAME;
            BackCardList = ThemeRows("backcard", SelectedBackCard, (row, name) => row.BackCardName = name);
            return Task.CompletedTask;
        }
        #endregion

        #region Web calls: feedback and profile
        private string feedbackType, feedbackMessage;
        public string FeedbackType { get => feedbackType; set => SetProperty(ref feedbackType, value); }
        public string FeedbackMessage { get => feedbackMessage; set => SetProperty(ref feedbackMessage, value); }

        /// <summary>
        /// A new filter per call keeps fields such as MobileNo or OTP from carrying into other
        /// requests.
        /// </summary>
        private static ProfileFilter Request() => new ProfileFilter
        {
            SkinId = App.objMainUserViewModel.SkinID,
            NickName = App.objMainUserViewModel.UserEmail
        };

        public async Task<FeedBackData> BindFeedBackList() => await WebServiceCall.GetDataFromAPI<FeedBackData>("GetFeedBackList", Request());

        /// <summary>Sends the feedback; true when the site took it. The player is told either way.</summary>
        public async Task<bool> SendFeedBack()
        {
            // Both fields must hold more than whitespace; the site is not called otherwise.
            if (string.IsNullOrWhiteSpace(FeedbackType) || string.IsNullOrWhiteSpace(FeedbackMessage))
            {
                CustomToast.ShortMessage("Please choose the kind of feedback and write your message.");
                return false;
            }
            var request = Request();
            request.FeedbackType = FeedbackType;
            request.Message = FeedbackMessage;
            var answer = await WebServiceCall.GetDataFromAPI<BankTransaction>("SendFeedBack", request);
            // On success the player sees a fixed message; otherwise the site's STATUS text.
            CustomToast.ShortMessage(answer.STATUS == "Successfull" ? "Thank you, your feedback is sent." : answer.STATUS);
            return answer.STATUS == "Successfull";
        }

        /// <summary>The player's nickname, city and country from the site, into the session's view model.</summary>
        public async Task GetProfileData()
        {
            // Only the nickname, city and country are copied; any other field of the answer is
            // ignored here.
            var profile = await WebServiceCall.GetDataFromAPI<ProfileData>("GetProfileData", Request());
            App.objMainUserViewModel.Nickname = profile.Nickname;
            App.objMainUserViewModel.PlayerCity = profile.City;
            App.objMainUserViewModel.PlayerCountry = profile.Country;
        }
        #endregion

        #region Avatar
        public string AvatarName { get; set; }
        public byte[] ImageArray { get; set; }

        /// <summary>The chosen avatar becomes the player's picture.</summary>
        public async Task SavePlayerAvatar()
        {
            var request = Request();
            request.AvatarName = AvatarName;
            await SavePicture("SavePlayerAvatar", request);
        }

        /// <summary>The picked photo (ImageArray) becomes the player's picture.</summary>
        public async Task UploadProfileImage()
        {
            var request = Request();
            // ImageArray must be set first: Convert.ToBase64String throws ArgumentNullException on
            // null.
            request.ProfileImage = Convert.ToBase64String(ImageArray);
            await SavePicture("UploadProfileImage", request);
        }

        /// <summary>The site keeps the picture and names it in REFERENCE; the player's profile shows it from then on.</summary>
        private static async Task SavePicture(string api, ProfileFilter request)
        {
            // Exceptions from the call go to the caller. On success the session's
            // ProfileImageSource takes REFERENCE; on failure it keeps its old value and STATUS is
            // shown.
            var answer = await WebServiceCall.GetDataFromAPI<BankTransaction>(api, request);
            if (answer.STATUS == "Successfull")
                App.objMainUserViewModel.ProfileImageSource = answer.REFERENCE;
            else
                CustomToast.ShortMessage(answer.STATUS);
        }
        #endregion

        #region Change password
        /// <summary>
        /// The strength colour starts as "White" before anything is typed.
        /// </summary>
        private string changePassMobileNo, isdNum, userMobileOPT, currentPassword, newPassword, confirmPassword, passwordStrength, passwordColor = "White";
        private bool isShowSendOTPLoader;
        /// <summary>
        /// IsEnableSendOTP is computed from this field, ISDNum and the loader flag, so each of
        /// those three setters announces it.
        /// </summary>
        public string ChangePassMobileNo { get => changePassMobileNo; set { SetProperty(ref changePassMobileNo, value); OnPropertyChanged(nameof(IsEnableSendOTP)); } }
        public string ISDNum { get => isdNum; set { SetProperty(ref isdNum, value); OnPropertyChanged(nameof(IsEnableSendOTP)); } }
        public string UserMobileOPT { get => userMobileOPT; set => SetProperty(ref userMobileOPT, value); }
        public string Obj_CurrentPassword { get => currentPassword; set => SetProperty(ref currentPassword, value); }
        public string Obj_NewPassword { get => newPassword; set => SetProperty(ref newPassword, value); }
        public string Obj_ConfirmPassword { get => confirmPassword; set => SetProperty(ref confirmPassword, value); }
        public string strPasswordStrength { get => passwordStrength; set => SetProperty(ref passwordStrength, value); }
        public string strPasswordColor { get => passwordColor; set => SetProperty(ref passwordColor, value); }
        public bool IsShowSendOTPLoader { get => isShowSendOTPLoader; set { SetProperty(ref isShowSendOTPLoader, value); OnPropertyChanged(nameof(IsEnableSendOTP)); } }
        /// <summary>An OTP can be asked for once the code of the country and the mobile number are in, and no request is under way.</summary>
        public bool IsEnableSendOTP => !string.IsNullOrWhiteSpace(ISDNum) && !string.IsNullOrWhiteSpace(ChangePassMobileNo) && !IsShowSendOTPLoader;
        public ICommand ChangePasswordSendOTP { get; }

        public ProfilePageViewModel()
        {
            // The command runs SendOTP, which catches its own exceptions.
            ChangePasswordSendOTP = new Command(async () => await SendOTP());
        }

        /// <summary>Asks the site to send the one-time password for the change to the mobile number.</summary>
        private async Task SendOTP()
        {
            try
            {
                // Setting the loader makes IsEnableSendOTP false until the finally clears it, so a
                // bound button cannot send a second request meanwhile. It is set inside the try so
                // the finally always resets it.
                IsShowSendOTPLoader = true;
                var request = Request();
                // The country code and number are joined with nothing between them, exactly as
                // typed.
                request.MobileNo = ISDNum + ChangePassMobileNo;
                // The site's STATUS is shown whatever it says, success or refusal.
                CustomToast.ShortMessage((await WebServiceCall.GetDataFromAPI<BankTransaction>("ChangePasswordSendOTP", request)).STATUS);
            }
            catch (Exception ex)
            {
                // An exception is only logged; the player sees no message.
                ModCommon.TraceLog("Error ProfilePageViewModel-SendOTP " + ex.Message);
            }
            finally
            {
                IsShowSendOTPLoader = false;
            }
        }

        /// <summary>Weak under 6 characters; Strong from 8 with letters, digits and signs; else Medium.</summary>
        public void SetPasswordStrength(string password)
        {
            // Null counts as empty, so the length and character checks below never fail.
            password = password ?? "";
            // Counts which of three kinds appear: letters, digits, and anything else, such as
            // signs or spaces. "abc12!" gives 3; "abcdef" gives 1.
            var kinds = new[] { password.Any(char.IsLetter), password.Any(char.IsDigit), password.Any(c => !char.IsLetterOrDigit(c)) }.Count(k => k);
            if (password.Length < 6)
            {
                // Empty input clears the label but still turns the colour Red. "abc12" (length 5)
                // shows Weak.
                strPasswordStrength = password.Length == 0 ? "" : "Weak";
                strPasswordColor = "Red";
            }
            else if (password.Length >= 8 && kinds == 3)
            {
                // "abc12!xy" has length 8 and all three kinds, so it is Strong. "abc12!x" (length
                // 7) falls through to Medium.
                strPasswordStrength = "Strong";
                strPasswordColor = "Green";
            }
            else
            {
                // Length 6 or more without reaching Strong, e.g. "abcdef" or "abcdefgh12".
                strPasswordStrength = "Medium";
                strPasswordColor = "Orange";
            }
        }

        /// <summary>Changes the password with the OTP; true when the site did. The new passwords must match.</summary>
        public async Task<bool> ChangePassword()
        {
            // Null or empty fails; a field of only spaces passes this check.
            if (new[] { UserMobileOPT, Obj_CurrentPassword, Obj_NewPassword, Obj_ConfirmPassword }.Any(string.IsNullOrEmpty))
            {
                CustomToast.ShortMessage("Please enter the OTP, your password and the new one twice.");
                return false;
            }
            // The two new passwords are compared exactly, case included.
            if (Obj_NewPassword != Obj_ConfirmPassword)
            {
                CustomToast.ShortMessage("The new password and its confirmation do not match.");
                return false;
            }
            var request = Request();
            request.OTP = UserMobileOPT;
            // Password carries the current password; NewPassword carries the one to set.
            request.Password = Obj_CurrentPassword;
            request.NewPassword = Obj_NewPassword;
            var answer = await WebServiceCall.GetDataFromAPI<BankTransaction>("ChangePassword", request);
            if (answer.STATUS != "Successfull")
            {
                CustomToast.ShortMessage(answer.STATUS);
                return false;
            }
            // The session's password is updated only after the site confirms the change.
            App.objMainUserViewModel.Password = Obj_NewPassword;
            CustomToast.ShortMessage("Your password is changed.");
            return true;
        }
        #endregion
    }
}
