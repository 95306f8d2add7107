/*
 * Holds what the table's popups bind to, and fills it from or sends it to the web API. Each call
 * starts from Request(), a fresh filter with the skin and the player's e-mail as NickName, and
 * adds its own fields before calling GetDataFromAPI. GetProfileDataOnTable copies its answer into
 * the Career_ figures. SaveComplaint reports on lblUserId and raises ClosePopup only on success.
 * GetHandHistoryData sends the filter's game id, date range and hand kind. The filter's setters
 * also announce the texts and image names computed from them, so the view refreshes both.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading.Tasks;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using WelmeRa.WebCall;
using Xamarin.Forms;

namespace WelmeRa.ViewModels.GameTables
{
    /// <summary>The state of the table's popups (a player's profile and notes, the complaint, the hand history, the hand replayer's filter) and their web calls.</summary>
    public class GameTablePopupViewModel : ChangePropertyClass
    {
        /// <summary>
        /// A new filter is built on every call, so fields one call sets (UserId, complaint flags,
        /// dates) never carry over into the next request.
        /// </summary>
        private static TablePopupFilter Request() => new TablePopupFilter
        {
            SkinId = App.objMainUserViewModel.SkinID,
            NickName = App.objMainUserViewModel.UserEmail
        };

        #region The player shown
        private string userName, playerImageURL;
        private long userId;
        public string lblUserName { get => userName; set => SetProperty(ref userName, value); }
        public long lblUserId { get => userId; set => SetProperty(ref userId, value); }
        public string PlayerImageURL { get => playerImageURL; set => SetProperty(ref playerImageURL, value); }
        #endregion

        #region Career
        private int careerVIPI;
        /// <summary>
        /// The career figures read "0" until the first profile arrives.
        /// </summary>
        private string totalHands = "0", totalGames = "0", winner = "0", fish = "0";
        public int Career_VIPI { get => careerVIPI; set => SetProperty(ref careerVIPI, value); }
        public string Career_TotalHands { get => totalHands; set => SetProperty(ref totalHands, value); }
        public string Career_TotalGames { get => totalGames; set => SetProperty(ref totalGames, value); }
        public string Career_Winner { get => winner; set => SetProperty(ref winner, value); }
        public string Career_Fish { get => fish; set => SetProperty(ref fish, value); }

        /// <summary>The player's career from the site, into the Career_ figures.</summary>
        public async Task<ProfileDataOnTable> GetProfileDataOnTable(long UserId)
        {
            // The user id comes from the argument, not from lblUserId, so a caller can load a
            // player's career before or without setting the player shown.
            var request = Request();
            request.UserId = UserId;
            // If the call throws, the exception goes to the caller and none of the Career_ figures
            // below change.
            var profile = await WebServiceCall.GetDataFromAPI<ProfileDataOnTable>("GetProfileDataOnTable", request);
            Career_VIPI = profile.VPIP;
            Career_TotalHands = profile.TotalHands;
            Career_TotalGames = profile.TotalGames;
            Career_Winner = profile.Winner;
            Career_Fish = profile.Fish;
            return profile;
        }
        #endregion

        #region Note on the player
        /// <summary>
        /// An empty colour code and tag mean no note is shown; the colour starts as Transparent.
        /// </summary>
        private string noteColorCode = "", tagText = "";
        private bool isPlayerMute;
        private Color playerCodeColor = Color.Transparent;
        /// <summary>The six colours a note can take.</summary>
        public string FNoteColor { get; set; }
        public string SNoteColor { get; set; }
        public string TNoteColor { get; set; }
        public string FourNoteColor { get; set; }
        public string FifthNoteColor { get; set; }
        public string SixNoteColor { get; set; }
        public string NoteColorCode { get => noteColorCode; set => SetProperty(ref noteColorCode, value); }
        public string TagText { get => tagText; set => SetProperty(ref tagText, value); }
        public bool IsPlayerMute { get => isPlayerMute; set => SetProperty(ref isPlayerMute, value); }
        public Color PlayerCodeColor { get => playerCodeColor; set => SetProperty(ref playerCodeColor, value); }
        #endregion

        #region Complaint
        private bool isAbuseLang, isCheating, isDumping;
        private string complaintText;
        public bool IsAbuseLang { get => isAbuseLang; set => SetProperty(ref isAbuseLang, value); }
        public bool IsCheating { get => isCheating; set => SetProperty(ref isCheating, value); }
        public bool IsDumping { get => isDumping; set => SetProperty(ref isDumping, value); }
        public string ComplaintText { get => complaintText; set => SetProperty(ref complaintText, value); }
        /// <summary>The complaint is sent: its popup closes.</summary>
        public event Action ClosePopup;

        /// <summary>Sends the complaint about the player shown; the player is told whether the site took it.</summary>
        public async Task SaveComplaint()
        {
            var request = Request();
            // The complaint is about lblUserId, so the player shown must be set before
            // SaveComplaint runs.
            request.UserId = lblUserId;
            request.IsAbuseLang = IsAbuseLang;
            request.IsCheating = IsCheating;
            request.IsDumping = IsDumping;
            request.ComplaintText = ComplaintText;
            var answer = await WebServiceCall.GetDataFromAPI<BankTransaction>("SaveComplaint", request);
            // On success the player sees a fixed thank-you; otherwise the site's STATUS text is
            // shown as it came.
            CustomToast.ShortMessage(answer.STATUS == "Successfull" ? "Your complaint is sent." : answer.STATUS);
            // The popup closes only on success, so after a refusal it stays open with the flags
            // and text still filled in.
            if (answer.STATUS == "Successfull")
                ClosePopup?.Invoke();
        }
        #endregion

        #region Hand history
        private string handNo, handStartDate, handBlinds, tourId;
        public string HHCurentHandNo { get => handNo; set => SetProperty(ref handNo, value); }
        public string HHCurentHandStartDate { get => handStartDate; set => SetProperty(ref handStartDate, value); }
        public string HHCurentHandBlinds { get => handBlinds; set => SetProperty(ref handBlinds, value); }
        public string HHTourId { get => tourId; set => SetProperty(ref tourId, value); }
        #endregion

        #region Hand replayer's filter
        /// <summary>
        /// The default range is the seven days before today up to today.
        /// </summary>
        private DateTime fromDate = DateTime.Today.AddDays(-7), toDate = DateTime.Today;
        /// <summary>
        /// These defaults agree with SelectedGameId's "": every game and every hand.
        /// </summary>
        private string selectedGameName = "All Games", handType = "ALL";
        private bool enableVisualizerFilters = true, isShowLoader;
        /// <summary>The game type's id, "" for every game.</summary>
        public string SelectedGameId { get; set; } = "";
        public string SelectedGameName { get => selectedGameName; set => SetProperty(ref selectedGameName, value); }
        public bool EnableVisualizerFilters { get => enableVisualizerFilters; set => SetProperty(ref enableVisualizerFilters, value); }
        public bool IsShowLoader { get => isShowLoader; set => SetProperty(ref isShowLoader, value); }

        public DateTime FromDate
        {
            get => fromDate;
            set
            {
                SetProperty(ref fromDate, value);
                // V_StartDate is computed from FromDate, so its change is raised here by hand,
                // even when SetProperty found the value unchanged.
                OnPropertyChanged(nameof(V_StartDate));
            }
        }

        public DateTime ToDate
        {
            get => toDate;
            set
            {
                SetProperty(ref toDate, value);
                // V_EndDate has the same dependency on ToDate.
                OnPropertyChanged(nameof(V_EndDate));
            }
        }

        /// <summary>
        /// The invariant culture keeps the month's three-letter name in English whatever the
        /// phone's language: a two-digit day, the month, then a four-digit year.
        /// </summary>
        public string V_StartDate => FromDate.ToString("dd MMM yyyy", CultureInfo.InvariantCulture);
        public string V_EndDate => ToDate.ToString("dd MMM yyyy", CultureInfo.InvariantCulture);

        /// <summary>Which hands the search lists: WON, LOST or ALL; the choice's box shows ticked.</summary>
        public string HandType
        {
            get => handType;
            set
            {
                // All three image names read HandType, so each is announced again after every
                // change.
                SetProperty(ref handType, value);
                OnPropertyChanged(nameof(MyWonHandImageSource));
                OnPropertyChanged(nameof(MyLostHandImageSource));
                OnPropertyChanged(nameof(AllHandsImageSource));
            }
        }

        /// <summary>
        /// When HandType is "WON", "LOST" or "ALL", exactly one image shows On. Any other value
        /// shows all three Off.
        /// </summary>
        public string MyWonHandImageSource => HandType == "WON" ? "VisualizerWonOn" : "VisualizerWonOff";
        public string MyLostHandImageSource => HandType == "LOST" ? "VisualizerLostOn" : "VisualizerLostOff";
        public string AllHandsImageSource => HandType == "ALL" ? "VisualizerAllOn" : "VisualizerAllOff";

        /// <summary>The player's hands of the chosen game and kind played from FromDate to ToDate, newest first.</summary>
        public async Task<ObservableCollection<object>> GetHandHistoryData()
        {
            var request = Request();
            request.GameType = SelectedGameId;
            // The dates go out as year-month-day in the invariant culture. The time part is
            // dropped, so the range covers whole days.
            request.FromDate = FromDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            request.ToDate = ToDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            request.HandType = HandType;
            // The typed list is wrapped as ObservableCollection<object> so the view can bind it
            // directly.
            return new ObservableCollection<object>(await WebServiceCall.GetDataFromAPI<List<VisualizerHand>>("GetHandHistoryData", request));
        }
        #endregion
    }
}
