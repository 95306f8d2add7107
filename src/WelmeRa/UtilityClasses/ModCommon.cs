using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace WelmeRa.UtilityClasses
{
    public static class ModCommon
    {
        #region Server settings
        // Plain settings: the defaults point at this machine, the start arguments and the tests set them.
        public static string IP_ADDRESS = "127.0.0.1";
        public static int PORT = 7001;
        public static string BaseURL = "http://127.0.0.1:7080";
        /// <summary>Where the Android package of a new version is downloaded from.</summary>
        public static string UpdateURL = "http://127.0.0.1:7080/download";
        public static string IOSDownloadLink = "http://127.0.0.1:7080/download/ios";

        // Game servers by type, filled from IPPORTLIST.
        public static string TEXASIP_ADDRESS, TEXASPORT;
        public static string TEXASRITIP_ADDRESS, TEXASRITPORT;
        public static string OMAHAIP_ADDRESS, OMAHAPORT;
        public static string OMAHARITIP_ADDRESS, OMAHARITPORT;
        public static string OMAHA5IP_ADDRESS, OMAHA5PORT;
        public static string OMAHA5RITIP_ADDRESS, OMAHA5RITPORT;
        public static string OMAHAHILOIP_ADDRESS, OMAHAHILOPORT;
        public static string OMAHACAPADOIP_ADDRESS, OMAHACAPADOPORT;
        public static string SHORTDECKTEXASIP_ADDRESS, SHORTDECKTEXASPORT;
        #endregion

        #region Device and version
        public static string CurrentVersion = "1.0";
        public static string AndroidVersion;
        public static string IOSVersion;
        public static bool IsIOSApproved;
        public static bool IsVersionChecked;
        public static string MyIPAddress = "";
        public static string DeviceIMEI = "";
        public static string OS = "";
        public static string CurrentDevice = "";
        public static bool IsDefaultValuesLoaded;
        #endregion

        #region Player and lobby state
        public static bool IsPlayMoneyUser { get; set; }
        /// <summary>The game table host is showing.</summary>
        public static bool IsGameTableOpen;
        public static bool IsChatBan;
        public static int myVIPLevel;
        public static string BlockTableChat;
        public static string AllowWatcherChat;
        public static string allowBelowMinRealodCredit;
        public static int MaxTableOpenCount;
        public static SharedTimer CreditInfoTimer;
        /// <summary>The lobby hands the game tables the table the player chose.</summary>
        public static Views.Lobby.ObjInvokeGameTable ImplemultiTable;
        /// <summary>The running tournaments the player may join, as the tournaments popup lists them.</summary>
        public static System.Collections.ObjectModel.ObservableCollection<Models.RunningTourney> RunningTourneyList = new System.Collections.ObjectModel.ObservableCollection<Models.RunningTourney>();
        #endregion

        public static void TraceLog(string message)
        {
            try
            {
                Debug.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + message);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Drops the app-wide subscriptions before the player logs out or the app closes.</summary>
        public static void UnsubscribeMessage()
        {
            var app = Application.Current;
            MessagingCenter.Unsubscribe<App, string>(app, "UpdateAppVesion");
            MessagingCenter.Unsubscribe<App, string>(app, "ShowLogoutPage");
            MessagingCenter.Unsubscribe<App>(app, "AddNoInternetConnection");
            MessagingCenter.Unsubscribe<App>(app, "RemoveNoInternetConnection");
            MessagingCenter.Unsubscribe<App>(app, "CloseApplication");
            MessagingCenter.Unsubscribe<App, string[]>(app, "OPENVISUALIZERFILTER");
            MessagingCenter.Unsubscribe<App, bool>(app, "ShowTableGameTable");
            MessagingCenter.Unsubscribe<App, string[]>(app, "OPENTOURNAMENTTABLE");
            MessagingCenter.Unsubscribe<App>(app, "AddGameLoadingPage");
            MessagingCenter.Unsubscribe<App>(app, "RemoveGameLoadingPage");
            MessagingCenter.Unsubscribe<App>(app, "ChangeTableTheme");
            MessagingCenter.Unsubscribe<App, string[]>(app, "SetPlayerNoteColor");
            MessagingCenter.Unsubscribe<App, string>(app, "CloseTableFromActiveList");
        }

        private static readonly Random random = new Random();

        /// <summary>Eight random letters and digits.</summary>
        public static string GetRandomString()
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            lock (random)
                return new string(Enumerable.Range(0, 8).Select(_ => chars[random.Next(chars.Length)]).ToArray());
        }

        public static async Task LoadDefaults()
        {
            try
            {
                OS = Device.RuntimePlatform;
                CurrentDevice = DeviceInfo.Name;
                DeviceIMEI = DeviceInfo.Name;
                IsDefaultValuesLoaded = true;
            }
            catch (Exception ex)
            {
                TraceLog("Error ModCommon-LoadDefaults " + ex.Message);
            }
        }

        /// <summary>The address this device is seen under on its network (loopback when it has no other).</summary>
        public static Task GetMyIPAddress()
        {
            try
            {
                MyIPAddress = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                    .Select(a => a.Address)
                    .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork)?.ToString() ?? IPAddress.Loopback.ToString();
            }
            catch (Exception ex)
            {
                MyIPAddress = IPAddress.Loopback.ToString();
                TraceLog("Error ModCommon-GetMyIPAddress " + ex.Message);
            }
            return Task.CompletedTask;
        }

        #region Game types and card images
        /// <summary>The game types the server offers, loaded once by GetGameList.</summary>
        public static Models.GameTypeData ObjGameTypeList;
        public static async Task GetGameList()
        {
            ObjGameTypeList = await WebCall.WebServiceCall.GetDataFromAPI<Models.GameTypeData>("GetGameList", new Models.CommonFilter { SkinId = App.objMainUserViewModel.SkinID });
        }

        public static void SetFaceCard()
        {
            // Nothing to take: the tables read the chosen deck from the settings as they draw.
        }

        /// <summary>The image of a card of the deck, by its number (0-51), in the player's face-card deck.</summary>
        public static string GetDeckCard(int card) => SettingsImplementationChanges.CARDDECK + "_" + card;
        #endregion

        #region Open tables
        /// <summary>The tables open on this phone, by their table id; MaxTableOpenCount (CHATSETTINGS) bounds them.</summary>
        public static System.Collections.Generic.Dictionary<string, Models.Table> ActiveGameList = new System.Collections.Generic.Dictionary<string, Models.Table>();

        /// <summary>The game loading page over the lobby while a table opens.</summary>
        public static Task ShowGamePageLoading()
        {
            MessagingCenter.Send((App)Application.Current, "AddGameLoadingPage");
            return Task.CompletedTask;
        }

        /// <summary>Takes the game loading page down.</summary>
        public static Task ClosePopupPage()
        {
            MessagingCenter.Send((App)Application.Current, "RemoveGameLoadingPage");
            return Task.CompletedTask;
        }
        #endregion
    }
}
