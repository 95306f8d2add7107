/*
 * Holds the logged-in player's state for the lobby and runs the line-based, tab-separated socket
 * protocol with the game server. OnOpenLobby connects if needed and sends OS and LOGIN lines.
 * Incoming chunks are split into lines, queued in MessageQueue and drained by ProcessAllCommands,
 * which updates bound properties, ModCommon statics and the UI callbacks. A successful USERINFO
 * starts a CREDITINFO timer with a ten-second interval. A dropped connection starts a five-second
 * reconnect timer that logs in again if the player was logged in, while CloseSocketConnection sets
 * isCloseApplication to stop further reconnects.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Net;
using System.Linq;
using System.Collections.Generic;
using System.Timers;
using WelmeRa.WebCall;
using Newtonsoft.Json;

namespace WelmeRa.ViewModels.Lobby
{
    /// <summary>
    /// Each bindable property pairs with a backing field and raises PropertyChanged through
    /// SetProperty only when the value changes. Many backing fields are public, so writing one of
    /// them directly changes the value without notifying bound views.
    /// </summary>
    public class MainUserViewModel : INotifyPropertyChanged
    {
        #region Private

        public bool isBackBtnVisible = false;
        private long userId = 0;
        private string nickname;
        private string email;
        private string emailID;
        private bool _IsEmailVerified = false;
        private string password;
        public string playerCity;
        public string playerCountry;
        public string vipTitle;
        public int vipLevel;
        public double playerChip;
        private double playerInGameChip = 0;
        public double vipChips;
        public double badbeatjackpot;
        public int playercount = 0;
        public int tableCount = 0;
        public double playerDiamonds = 0;
        public double playerPlayChip = 0;
        public double playerTourneyChips = 0;
        public double _PlayerBonus = 0;

        public bool isChatBanned = false;
        public bool blockRoomChat = false;
        public bool alloweWatcherChat = false;
        public bool allowAdminUserInChat = false;
        public int maxTables = 0;
        public int userCount;

        public int skinid = 0;
        public int loginDay = 0;

        public bool Isfreechipstaken = false;
        public bool Isfreechippopupclosed = false;
        public string profileImageSource;
        public bool Isdirectlogin = false;
        public bool Isloggedin = false;
        public bool _IsNewVersionAvailable = false;

        private bool isBusy;
        public bool IsBackBtnVisible
        {
            get => isBackBtnVisible;
            set
            {
                SetProperty(ref isBackBtnVisible, value);
            }
        }

        public long UserId
        {
            get => userId;
            set
            {
                SetProperty(ref userId, value);
            }
        }
        public string Nickname
        {
            get => nickname;
            set
            {
                SetProperty(ref nickname, value);
            }
        }

        public string UserEmail
        {
            get => email;
            set
            {
                SetProperty(ref email, value);
            }
        }

        public string UserEmailID
        {
            get => emailID;
            set
            {
                SetProperty(ref emailID, value);
            }
        }

        public bool IsEmailVerified
        {
            get => _IsEmailVerified;
            set
            {
                SetProperty(ref _IsEmailVerified, value);
            }
        }
        public string Password
        {
            get => password;
            set
            {
                SetProperty(ref password, value);
            }
        }

        public string PlayerCity
        {
            get => playerCity;
            set
            {
                SetProperty(ref playerCity, value);
            }
        }
        public string PlayerCountry
        {
            get => playerCountry;
            set
            {
                SetProperty(ref playerCountry, value);
            }
        }
        public string VIPTitle
        {
            get => vipTitle;
            set
            {
                SetProperty(ref vipTitle, value);
            }
        }
        public int VIPLevel
        {
            get => vipLevel;
            set
            {
                SetProperty(ref vipLevel, value);
            }
        }
        public double PlayerChip
        {
            get => playerChip;
            set
            {
                SetProperty(ref playerChip, value);
            }
        }
        public double PlayerInGameChip
        {
            get => playerInGameChip;
            set
            {
                SetProperty(ref playerInGameChip, value);
            }
        }

        public double VIPChips
        {
            get => vipChips;
            set
            {
                SetProperty(ref vipChips, value);
            }
        }

        public double BadBeatJackPot
        {
            get => badbeatjackpot;
            set
            {
                SetProperty(ref badbeatjackpot, value);
            }
        }
        public int PlayerCount
        {
            get => playercount;
            set
            {
                SetProperty(ref playercount, value);
            }
        }
        public int TableCount
        {
            get => tableCount;
            set
            {
                SetProperty(ref tableCount, value);
            }
        }
        public double PlayerDiamonds
        {
            get => playerDiamonds;
            set
            {
                SetProperty(ref playerDiamonds, value);
            }
        }
        public double PlayerPlayChip
        {
            get => playerPlayChip;
            set
            {
                SetProperty(ref playerPlayChip, value);
            }
        }
        public double PlayerTourneyChips
        {
            get => playerTourneyChips;
            set
            {
                SetProperty(ref playerTourneyChips, value);
            }
        }
        public double PlayerBonus
        {
            get => _PlayerBonus;
            set
            {
                SetProperty(ref _PlayerBonus, value);
            }
        }

        public bool IsChatBanned
        {
            get => isChatBanned;
            set
            {
                SetProperty(ref isChatBanned, value);
            }
        }
        public bool BlockRoomChat
        {
            get => blockRoomChat;
            set
            {
                SetProperty(ref blockRoomChat, value);
            }
        }
        public bool AlloweWatcherChat
        {
            get => alloweWatcherChat;
            set
            {
                SetProperty(ref alloweWatcherChat, value);
            }
        }
        public bool AllowAdminUserInChat
        {
            get => allowAdminUserInChat;
            set
            {
                SetProperty(ref allowAdminUserInChat, value);
            }
        }
        public int MaxTables
        {
            get => maxTables;
            set
            {
                SetProperty(ref maxTables, value);
            }
        }
        public int UserCount
        {
            get => userCount;
            set
            {
                SetProperty(ref userCount, value);
            }
        }

        public int SkinID
        {
            get => skinid;
            set
            {
                SetProperty(ref skinid, value);
            }
        }
        public int LoginDay
        {
            get => loginDay;
            set
            {
                SetProperty(ref loginDay, value);
            }
        }

        public bool IsFreeChipsTaken
        {
            get => Isfreechipstaken;
            set
            {
                SetProperty(ref Isfreechipstaken, value);
            }
        }

        public bool IsFreeChipPopupClosed
        {
            get => Isfreechippopupclosed;
            set
            {
                SetProperty(ref Isfreechippopupclosed, value);
            }
        }
        public string ProfileImageSource
        {
            get => profileImageSource;
            set
            {
                SetProperty(ref profileImageSource, value);
            }
        }

        public bool IsDirectLogin
        {
            get => Isdirectlogin;
            set
            {
                SetProperty(ref Isdirectlogin, value);
            }
        }

        public bool IsLoggedin
        {
            get => Isloggedin;
            set
            {
                SetProperty(ref Isloggedin, value);
            }
        }

        public bool IsNewVersionAvailable
        {
            get => _IsNewVersionAvailable;
            set
            {
                SetProperty(ref _IsNewVersionAvailable, value);
            }
        }

        public bool IsBusy
        {
            get => isBusy;
            set
            {
                SetProperty(ref isBusy, value);
            }
        }
        public bool _IsEnableLogin = false;

        public bool IsEnableLogin
        {
            get => _IsEnableLogin;
            set
            {
                SetProperty(ref _IsEnableLogin, value);
            }
        }
        public ICommand LoginWithGoogle { protected set; get; }
        public ICommand LoginOutWithGoogle { protected set; get; }
        public ICommand LoginWithfacebook { protected set; get; }
        public ICommand OpenLobby { protected set; get; }

        /// <summary>
        /// Replaced on each connect and reconnect and set to null after a disconnect, so code that
        /// uses it reads it fresh through App.objMainUserViewModel rather than keeping its own
        /// reference.
        /// </summary>
        public AsyncSocketClient objAsyncSocketClient;
        /// <summary>
        /// SocketReconnect creates this on the first disconnect, and later disconnects restart it
        /// with Start. It is set back to null once a reconnect succeeds, so the next disconnect
        /// builds a new one.
        /// </summary>
        private SharedTimer ReconnectSocketTimer;
        /// <summary>
        /// ObjAsyncSocketClient_CommandReceived fills this with one entry per non-blank protocol
        /// line, and ProcessAllCommands drains it in arrival order, so lines held back during an
        /// animation keep their order.
        /// </summary>
        public ConcurrentQueue<string> MessageQueue = new ConcurrentQueue<string>();
        /// <summary>
        /// Holds the '#'-separated CHATSETTINGS fields from the most recent such command.
        /// </summary>
        private string[] SettingsArray;
        #endregion
        /// <summary>
        /// Only OpenLobby is assigned here, and the other commands stay unset in this class. SkinID
        /// starts at 1 and is the skin sent with LOGIN, LOGINDETAILS and the GetAppVersion request.
        /// Any exception is swallowed.
        /// </summary>
        public MainUserViewModel()
        {
            try
            {
                OpenLobby = new Command(OnOpenLobby);

                SkinID = 1;
                IsLoggedin = false;
                IsDirectLogin = false;
                IsFreeChipsTaken = false;
                UserEmailID = "";
            }
            catch(Exception ex)
            { }
        }
  
        /// <summary>
        /// IPAddress.Parse needs ModCommon.IP_ADDRESS to hold a literal address, which is why
        /// OnOpenLobby loads defaults before calling this. SocketReconnect attaches the same three
        /// handlers to each replacement client.
        /// </summary>
        public void ConnectToSocket()
        {
            objAsyncSocketClient = new AsyncSocketClient(IPAddress.Parse(ModCommon.IP_ADDRESS), ModCommon.PORT, false);
            objAsyncSocketClient.OnCommandReceived += async (obj) => await ObjAsyncSocketClient_CommandReceived(obj);
            objAsyncSocketClient.OnDisconnected += ObjAsyncSocketClient_Disconnected;
            objAsyncSocketClient.OnConnected += ObjAsyncSocketClient_OnConnected;
        }
        
        /// <summary>
        /// Empty; success is judged elsewhere by reading Connected on the client.
        /// </summary>
        private void ObjAsyncSocketClient_OnConnected(bool obj)
        {
        }

        /// <summary>
        /// Declared async void, so callers cannot await it or see its failures, which only go to
        /// the trace log.
        /// </summary>
        public async void GetMyIP()
        {
            try
            {
                await ModCommon.GetMyIPAddress();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Login-GetMyIP " + ex.Message);
            }
        }

        /// <summary>
        /// Posts the current skin to GetAppVersion and compares the returned platform version with
        /// ModCommon.CurrentVersion. When they differ outside review, it sets IsNewVersionAvailable
        /// and sends UpdateAppVesion with "UPDATE". Errors, including a failed deserialize, are
        /// only logged.
        /// </summary>
        public async void GetVersion()
        {
            try
            {
                AppVesrionData SplashObj;
                CommonFilter Model = new CommonFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID
                };
                var result = await WebServiceCall.GetDataFromAPI("GetAppVersion", Model);
                SplashObj = JsonConvert.DeserializeObject<AppVesrionData>(result);
                if (SplashObj != null)
                {
                    ModCommon.AndroidVersion = SplashObj.AndroidVersion;
                    ModCommon.IOSVersion = SplashObj.IOSVersion;
                    // The MAINTANANCE message goes out when this field equals "N", and the early
                    // return leaves IsVersionChecked unset.
                    if (SplashObj.IsAppInMaintanance == "N")
                    {
                        MessagingCenter.Send((App)(Application.Current), "UpdateAppVesion", "MAINTANANCE");
                        ModCommon.TraceLog(string.Format("Site Under Maintanance = {0} {1} {2} ", App.objMainUserViewModel.UserEmail, ModCommon.AndroidVersion, ModCommon.CurrentVersion));
                        return;
                    }
                    // On Android the update prompt is held back while IsAndroidInReview is true.
                    // On a platform other than Android or iOS, neither branch runs and only
                    // IsVersionChecked is set.
                    if (Device.RuntimePlatform == "Android")
                    {
                        if (ModCommon.AndroidVersion != ModCommon.CurrentVersion && SplashObj.IsAndroidInReview == false)
                        {
                            IsNewVersionAvailable = true;
                            MessagingCenter.Send((App)(Application.Current), "UpdateAppVesion", "UPDATE");
                            ModCommon.TraceLog(string.Format("Update Android Application = {0} {1} {2} ", App.objMainUserViewModel.UserEmail, ModCommon.AndroidVersion, ModCommon.CurrentVersion));
                        }
                    }
                    else if (Device.RuntimePlatform == "iOS")
                    {
                        // IsIOSApproved is the inverse of IsIOSInReview, and the version
                        // comparison below prompts only when it is true.
                        if (SplashObj.IsIOSInReview == false)
                        {
                            ModCommon.IsIOSApproved = true;
                        }
                        else
                        {
                            ModCommon.IsIOSApproved = false;
                        }

                        if (ModCommon.IOSVersion != ModCommon.CurrentVersion && ModCommon.IsIOSApproved)
                        {
                            IsNewVersionAvailable = true;
                            MessagingCenter.Send((App)(Application.Current), "UpdateAppVesion", "UPDATE");
                            ModCommon.TraceLog(string.Format("Update IOS Application = {0} {1} {2} ", App.objMainUserViewModel.UserEmail, ModCommon.IOSVersion, ModCommon.CurrentVersion));
                        }
                    }
                    ModCommon.IsVersionChecked = true;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Login-GetVersion " + ex.Message);
            }
        }

        /// <summary>
        /// Guards OnOpenLobby against repeated taps while a login is in flight. It is cleared on
        /// empty credentials, on an exception, on a USERINFO failure and on disconnect, but a
        /// successful USERINFO leaves it set.
        /// </summary>
        public bool Tapped = false;
        /// <summary>
        /// Sends the login as two lines in one write: OS, then LOGIN with email, password, skin, IP
        /// and device IMEI, all tab-separated. The outcome arrives later as a USERINFO command,
        /// which ProcessAllCommands handles by opening the lobby or showing the failure text.
        /// </summary>
        public async void OnOpenLobby()
        {
            try
            {

                if (!Tapped)
                {
                    Tapped = true;
                    IsDirectLogin = false;
                    IsBusy = true;
                    if (!string.IsNullOrWhiteSpace(UserEmail) && !string.IsNullOrWhiteSpace(Password))
                    {
                        // A client whose SendCommand is null is replaced by a fresh one, and
                        // defaults are loaded first because ConnectToSocket reads
                        // ModCommon.IP_ADDRESS and PORT. This check expects objAsyncSocketClient
                        // itself to be set already.
                        if (objAsyncSocketClient.SendCommand == null)
                        {
                            if (!ModCommon.IsDefaultValuesLoaded)
                            {
                                await ModCommon.LoadDefaults();
                            }
                            ConnectToSocket();
                        }
                        objAsyncSocketClient.SendCommand.Execute(string.Format("OS\t{5}\nLOGIN\t{0}\t{1}\t{2}\t{3}\t{4}\n", UserEmail, Password, SkinID, ModCommon.MyIPAddress, ModCommon.DeviceIMEI, ModCommon.OS));
                    
                    }
                    else
                    {
                        Tapped = false;
                        IsBusy = false;
                        InvalidLoginMsg("Буруу нэвтрэх, дахин оролдоно уу!");
                    }
                }

            }
            catch (Exception m)
            {
                // Any exception here resets the tap guard and busy flag, so the player can tap
                // again after the connection message.
                Tapped = false;
                IsBusy = false;
                InvalidLoginMsg("Интернет холболт байхгүй.");
                ModCommon.TraceLog("Error Login-OnOpenLobby " + m.Message);
            }
        }

        /// <summary>
        /// The views supply these callbacks. ProcessAllCommands invokes them without null checks,
        /// so they must be assigned before server commands arrive; otherwise the exception ends the
        /// current drain.
        /// </summary>
        public Action HideCashierTab;
        public Action OpenGameLobby;
        public Action<string> DisplayAdminMessages;
        public Action<string> InvalidLoginMsg;
        public Action<bool> ShowLoading;


        /// <summary>
        /// CloseSocketConnection sets this, and while it is true a disconnect does not start
        /// reconnecting. Nothing in this class sets it back to false.
        /// </summary>
        public bool isCloseApplication = false;
        /// <summary>
        /// Tears down the dropped client and, unless the app is closing, starts reconnecting.
        /// IsLoggedin is left as it was, which is what lets AfterReconnect log the player in again.
        /// The steps sit in separate try blocks, so a failure in one still lets the client be
        /// disposed and nulled and the reconnect start.
        /// </summary>
        private void ObjAsyncSocketClient_Disconnected(SocketAsyncEventArgs obj)
        {
            try
            {
                MessagingCenter.Send((App)(Application.Current), "AddNoInternetConnection");
                objAsyncSocketClient.OnCommandReceived -= async (obj2) => await ObjAsyncSocketClient_CommandReceived(obj2);
                objAsyncSocketClient.OnDisconnected -= ObjAsyncSocketClient_Disconnected;
                objAsyncSocketClient.OnConnected -= ObjAsyncSocketClient_OnConnected;
                IsBusy = false;
                Tapped = false;
            }
            catch (Exception ex)
            {
            }
            try
            {
                objAsyncSocketClient.Dispose();
            }
            catch (Exception ex)
            {
            }
            objAsyncSocketClient = null;
            try
            {
                // A non-null timer means an earlier reconnect has not yet succeeded, so that timer
                // is restarted rather than a second one being created.
                if (!isCloseApplication)
                {
                    if (ReconnectSocketTimer == null)
                    {
                        SocketReconnect();
                    }
                    else
                    {
                        ReconnectSocketTimer.Start();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// On each five-second tick this builds a new client and checks Connected at once. On
        /// success it stops and drops the timer, re-sends the login through AfterReconnect and
        /// clears the no-connection notice. On failure it disposes the client and leaves
        /// objAsyncSocketClient null until the next tick.
        /// </summary>
        private void SocketReconnect()
        {
            try
            {
                ReconnectSocketTimer = new SharedTimer(TimeSpan.FromSeconds(5), () =>
                {
                    objAsyncSocketClient = new AsyncSocketClient(IPAddress.Parse(ModCommon.IP_ADDRESS), ModCommon.PORT, false);
                    objAsyncSocketClient.OnCommandReceived += async (obj) => await ObjAsyncSocketClient_CommandReceived(obj);
                    objAsyncSocketClient.OnDisconnected += ObjAsyncSocketClient_Disconnected;
                    objAsyncSocketClient.OnConnected += ObjAsyncSocketClient_OnConnected;
                    if (objAsyncSocketClient != null)
                    {
                        if (objAsyncSocketClient.Connected)
                        {
                            ReconnectSocketTimer.Stop();
                            ReconnectSocketTimer = null;
                            AfterReconnect();
                            MessagingCenter.Send((App)(Application.Current), "RemoveNoInternetConnection");
                        }
                        else
                        {
                            objAsyncSocketClient.OnCommandReceived -= async (obj) => await ObjAsyncSocketClient_CommandReceived(obj);
                            objAsyncSocketClient.OnDisconnected -= ObjAsyncSocketClient_Disconnected;
                            objAsyncSocketClient.OnConnected -= ObjAsyncSocketClient_OnConnected;
                            objAsyncSocketClient.Dispose();
                            objAsyncSocketClient = null;
                        }
                    }
                }, false, "203.0.113.1").Start();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Main-SocketReconnect " + ex.Message);
            }
        }

        /// <summary>
        /// Re-sends LOGIN only if the player was logged in before the drop, and refreshes the IP
        /// first because the IP travels in the LOGIN line. Because IsLoggedin is still true, the
        /// USERINFO OK that follows skips the first-login block, so the lobby is not reopened, no
        /// second credit timer starts and no new LOGINDETAILS is sent.
        /// </summary>
        public async void AfterReconnect()
        {
            try
            {
                if (objAsyncSocketClient != null)
                {
                    if (objAsyncSocketClient.Connected && IsLoggedin)
                    {
                        await ModCommon.GetMyIPAddress();
                        objAsyncSocketClient.SendCommand.Execute(string.Format("OS\t{5}\nLOGIN\t{0}\t{1}\t{2}\t{3}\t{4}\n", UserEmail, Password, SkinID, ModCommon.MyIPAddress, ModCommon.DeviceIMEI, ModCommon.OS));
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Marks the close before disconnecting, so the Disconnected event that follows does not
        /// reconnect. In this class it runs on the KICKED, LOGOUT and LOGOUTIP commands.
        /// </summary>
        public void CloseSocketConnection()
        {
            try
            {
                isCloseApplication = true;
                // A reconnect under way stops too, or it would log the player in again after the close.
                ReconnectSocketTimer?.Stop();
                objAsyncSocketClient.OnCommandReceived -= async (obj) => await ObjAsyncSocketClient_CommandReceived(obj);
                objAsyncSocketClient.OnDisconnected -= ObjAsyncSocketClient_Disconnected;
                objAsyncSocketClient.OnConnected -= ObjAsyncSocketClient_OnConnected;
                objAsyncSocketClient.Disconnect();
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// A chunk with no newline is ignored. For example, "PLAYERCOUNT\t12\r\nTABLECOUNT\t3\n"
        /// loses its carriage returns and splits into "PLAYERCOUNT\t12", "TABLECOUNT\t3" and an
        /// empty tail, and only the first two are queued before the drain runs. A partial line
        /// after the last newline is queued as its own command and is not joined with the next
        /// chunk.
        /// </summary>
        public async Task ObjAsyncSocketClient_CommandReceived(string strcmd)
        {
            if (strcmd.Contains("\n"))
            {
                try
                {
                    strcmd = strcmd.Replace("\r", "");
                    List<string> strcommands = strcmd.Split('\n').ToList();
                    strcommands = strcommands.ToList();
                    foreach (string command in strcommands)
                    {
                        if (!string.IsNullOrWhiteSpace(command))
                        {
                            MessageQueue.Enqueue(command);
                        }
                    }
                    await ProcessAllCommands();
                      

                }
                catch (Exception ex)
                {
                }

            }
        }

        /// <summary>
        /// Runs synchronously and returns a completed task. It stops when the queue empties or
        /// IsAnimating is set, leaving the rest for SetAnimationDuration or the next chunk. The
        /// first tab field of each line picks the case, and lines with unknown names are dequeued
        /// and dropped. An exception outside the CHATSETTINGS and IPPORTLIST cases ends the whole
        /// loop and leaves later lines queued for the next call.
        /// </summary>
        public Task ProcessAllCommands()
        {
            try
            {
                while (MessageQueue.Count!=0 && IsAnimating==false)
                {
                    string strcmd = string.Empty;
                    if(MessageQueue!=null)
                    {
                      MessageQueue.TryDequeue(out strcmd);
                    }                  
                        // For example, "PLAYERCOUNT\t12" gives the values PLAYERCOUNT and 12 and
                        // sets PlayerCount to 12. A line with fewer fields than its case reads
                        // throws and ends the drain.
                        var values = strcmd.Split('\t');
                        switch (values[0])
                        {
                            case "PLAYERCOUNT":
                                PlayerCount = int.Parse(values[1]);
                                break;
                            case "TABLECOUNT":
                                TableCount = int.Parse(values[1]);
                                break;
                            case "BADBEATVALUE":
                                BadBeatJackPot = double.Parse(values[1]);
                                break;
                            // The text in the third field is shown if it is non-empty; otherwise
                            // the second field is shown.
                            case "ADMINCHAT":
                                if (values[2].Length > 0)
                                {
                                DisplayAdminMessages(values[2]);
                                }
                                else
                                {
                                DisplayAdminMessages(values[1]);
                                }
                                break;
                            case "MESSAGE":
                                DisplayAdminMessages(values[1]);
                                break;
                            case "ADMINBROADCAST":
                                DisplayAdminMessages(values[1]);
                                break;
                            // The second field, trimmed and compared without case, decides
                            // success. On success, values[5], values[6] and values[7] carry the
                            // confirmed email, the numeric user id and "1" for a verified email.
                            case "USERINFO":
                                if (values[1].Trim().ToUpper() == "OK")
                                {
                                    // This first-login work runs once per logged-in period. It
                                    // opens the lobby unless this is a direct login, announces
                                    // LoadValuesAfterLogin, starts the credit timer and reports
                                    // device details through LOGINDETAILS.
                                    if (IsLoggedin == false)
                                    {
                                        IsLoggedin = true;
                                        UserEmail = values[5];
                                        UserId = Convert.ToInt32(values[6]);

                                            IsEmailVerified = values[7] == "1";

                                            if (IsDirectLogin == false)
                                            {
                                                OpenGameLobby();

                                            }
                                        MessagingCenter.Send((App)(App.Current), "LoadValuesAfterLogin");
                                        // Each ten-second tick asks for CREDITINFO while the
                                        // socket is connected. Reading the client through
                                        // App.objMainUserViewModel picks up the replacement after
                                        // a reconnect, and a tick during the gap, when the client
                                        // is null, throws inside the swallowed try.
                                        ModCommon.CreditInfoTimer = new SharedTimer(TimeSpan.FromSeconds(10), () =>
                                        {
                                            try
                                            {
                                                if (App.objMainUserViewModel.objAsyncSocketClient.Connected)
                                                {
                                                    App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute("CREDITINFO\n");
                                                }

                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }).Start();
                                        // Screen metrics are appended to the device name and OS
                                        // version and sent in the LOGINDETAILS line with the
                                        // "LOGGED IN" marker.
                                        var DeviceInfoLog = " Height= " + App.DisplayScreenHeight.ToString() + " Width= " + App.DisplayScreenWidth.ToString() + " Density= " + App.DSF.ToString() + " ScaleX= " + App.DisplayScaleX.ToString() + " ScaleY= " + App.DisplayScaleY.ToString() + " BarHeight= " + App.BarHeight.ToString();
                                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("LOGINDETAILS\t{0}\t{1}\t{2}\tLOGGED IN\t{3}\t{4}\n", UserEmail, SkinID, ModCommon.CurrentDevice, DeviceInfo.Name + "[" + DeviceInfo.VersionString + "]" + DeviceInfoLog, ModCommon.MyIPAddress));

                                    }
                                }
                                else
                                {
                                // A failed login releases the tap guard and busy flag. The third
                                // field then picks the message: three marker codes map to fixed
                                // texts, and any other value is shown as received.
                                Tapped = false;
                                IsBusy = false;
                                switch (values[2])
                                {
                                    case "(#)":
                                        InvalidLoginMsg("Invalid Login, try again");
                                        break;
                                    case "NO(#)":
                                        InvalidLoginMsg("Your account is not activated yet. Please activate your account first.");
                                        break;
                                    case "SUP(#)":
                                        InvalidLoginMsg("Your account has been suspended. \nPlease contact the Administrator.");
                                        break;
                                    default:
                                        InvalidLoginMsg(values[2]);
                                        break;
                                }
                            }
                                break;
                            // values[1] is '#'-separated, and its third item is the VIP level,
                            // which is stored both in ModCommon.myVIPLevel and in VIPLevel. For
                            // example, "x#y#3" sets both to 3.
                            case "PLAYERINFO":
                                var args = values[1].Split('#');
                                ModCommon.myVIPLevel = int.Parse(args[2]);
                                VIPLevel = int.Parse(args[2]);
                                break;
                            // Fields two to six and field eight are balances, and field seven is
                            // not read. After the update a CURRTIME request goes out, and its
                            // reply is ignored further down.
                            case "CREDITINFO":
                                PlayerChip = Convert.ToDouble(values[2]);
                                PlayerPlayChip = Convert.ToDouble(values[3]);
                                PlayerTourneyChips = Convert.ToDouble(values[4]);
                                VIPChips = Convert.ToDouble(values[5]);
                                PlayerBonus = Convert.ToDouble(values[6]);
                                PlayerInGameChip = Convert.ToDouble(values[8]);
                                App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("CURRTIME\t{0}\n", 0));
                                // For play-money players the shown PlayerChip becomes the
                                // play-chip balance, so USERSIGNUPTYPE must be handled before this
                                // for the swap to apply. For example, with "\t100\t50" in fields
                                // two and three, PlayerChip changes to 100 and then to 50, raising
                                // two notifications.
                                if (ModCommon.IsPlayMoneyUser == true)
                                {
                                    PlayerChip = PlayerPlayChip;
                                }

                               break;
                            case "USERSIGNUPTYPE":
                                // "P" in any case, after trimming, marks a play-money account.
                                // HideCashierTab is invoked either way and receives no argument.
                                ModCommon.IsPlayMoneyUser = values[1].ToUpper().Trim() == "P";
                                HideCashierTab();
                                break;

                            case "MTOURNAMENTSTARTED":
                                // The whole field array, command name included, goes to
                                // subscribers of OPENTOURNAMENTTABLE.
                                MessagingCenter.Send((App)Application.Current,"OPENTOURNAMENTTABLE",values);
                                break;
                            case "KICKED":
                                // KICKED, BANNED, BANCHAT and UNBANCHAT act only when the trimmed
                                // name matches UserEmail ignoring case, while LOGOUT below
                                // compares exactly.
                                if (App.objMainUserViewModel.UserEmail.ToUpper() == values[1].Trim().ToUpper())
                                {
                                    App.objMainUserViewModel.CloseSocketConnection();
                                    MessagingCenter.Send((App)(Application.Current), "ShowLogoutPage", "KICKED");
                                }
                                break;
                            // Shows the message only; the socket stays open and no user name is
                            // checked.
                            case "IPBANNED":
                                InvalidLoginMsg("Your IP Blocked!");
                                break;
                            case "BANNED":
                                if (App.objMainUserViewModel.UserEmail.ToUpper() == values[1].Trim().ToUpper())
                                {
                                    InvalidLoginMsg("Your account has been blocked.");
                                }
                                break;
                            case "BANCHAT":
                                if (App.objMainUserViewModel.UserEmail.ToUpper() == values[1].Trim().ToUpper())
                                {
                                    ModCommon.IsChatBan = true;

                                }
                                break; 
                            case "UNBANCHAT":
                                if (App.objMainUserViewModel.UserEmail.ToUpper() == values[1].Trim().ToUpper())
                                {
                                    ModCommon.IsChatBan = false;
                                }
                                break;
                            case "FAILED":
                                InvalidLoginMsg("Your account is not activated yet. Please activate your account first.");
                                break;
                            // Exact, case-sensitive match on the untrimmed field, unlike the
                            // KICKED check.
                            case "LOGOUT":
                                if (App.objMainUserViewModel.UserEmail == values[1])
                                {
                                    App.objMainUserViewModel.CloseSocketConnection();
                                    MessagingCenter.Send((App)(Application.Current), "ShowLogoutPage", "LOGOUT");
                                }
                                break;
                            // Closes without matching a user, and because CloseSocketConnection
                            // sets isCloseApplication, no reconnect follows.
                            case "LOGOUTIP":
                               InvalidLoginMsg("Multiple logins from same IP not allowed. Login failed");
                                App.objMainUserViewModel.CloseSocketConnection();
                                break;
                            case "CHATSETTINGS":
                                // Needs at least seven '#'-separated items and reads the first,
                                // second, sixth and seventh. For example, "Y#N#a#b#c#d#4" sets
                                // MaxTableOpenCount to 4. Its own try keeps a malformed line from
                                // ending the drain.
                                try
                                {
                                    SettingsArray = values[1].Split('#');
                                    ModCommon.BlockTableChat = SettingsArray[0].Trim();
                                    ModCommon.AllowWatcherChat = SettingsArray[1].Trim();
                                    ModCommon.MaxTableOpenCount = Convert.ToInt32(SettingsArray[6]);
                                    ModCommon.allowBelowMinRealodCredit = SettingsArray[5];
                                }
                                catch (Exception ex)
                                {
                                    ModCommon.TraceLog(string.Format("Error CHATSETTINGS , MESSAGE : {0} ,STACK TRACE : {1}", ex.Message, ex.StackTrace));
                                }
                                break;
                            case "BROADCASTINVITATION":
                                // Invitations are shown only to real-money players who have not
                                // blocked invites, with each '|' turned into a space for the
                                // toast.
                                if (!ModCommon.IsPlayMoneyUser)
                                {
                                    if (SettingsImplementationChanges.IsBlockInvite == false)
                                    ShowToast(values[1].Replace("|", " "));
                                }
                                break;
                            case "IPPORTLIST":
                                // Entries are '&'-separated, each in the form "host-port-code",
                                // and the code is always the third '-' part. For example,
                                // "hostA-9001-R&hostB-9002-O" sets the Texas and Omaha endpoints.
                                // Entries with fewer than three parts, or with an unknown code,
                                // are skipped.
                                try
                                {
                                    if (values[1] != "")
                                    {
                                        foreach (string entry in values[1].Split('&'))
                                        {
                                            string[] parts = entry.Split('-');
                                            if (parts.Length > 2)
                                            {
                                                switch (parts[2])
                                                {
                                                    case "R":
                                                        ModCommon.TEXASIP_ADDRESS = parts[0];
                                                        ModCommon.TEXASPORT = parts[1];
                                                        break;
                                                    case "RIT":
                                                        ModCommon.TEXASRITIP_ADDRESS = parts[0];
                                                        ModCommon.TEXASRITPORT = parts[1];
                                                        break;
                                                    case "O":
                                                        ModCommon.OMAHAIP_ADDRESS = parts[0];
                                                        ModCommon.OMAHAPORT = parts[1];
                                                        break;
                                                    case "RITO":
                                                        ModCommon.OMAHARITIP_ADDRESS = parts[0];
                                                        ModCommon.OMAHARITPORT = parts[1];
                                                        break;
                                                    case "OH5":
                                                        ModCommon.OMAHA5IP_ADDRESS = parts[0];
                                                        ModCommon.OMAHA5PORT = parts[1];
                                                        break;
                                                    case "RITO5":
                                                        ModCommon.OMAHA5RITIP_ADDRESS = parts[0];
                                                        ModCommon.OMAHA5RITPORT = parts[1];
                                                        break;
                                                    case "OHL":
                                                        ModCommon.OMAHAHILOIP_ADDRESS = parts[0];
                                                        ModCommon.OMAHAHILOPORT = parts[1];
                                                        break;
                                                    case "OCA":
                                                        ModCommon.OMAHACAPADOIP_ADDRESS = parts[0];
                                                        ModCommon.OMAHACAPADOPORT = parts[1];
                                                        break;
                                                    case "SDT":
                                                        ModCommon.SHORTDECKTEXASIP_ADDRESS = parts[0];
                                                        ModCommon.SHORTDECKTEXASPORT = parts[1];
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ModCommon.TraceLog(string.Format("Error IPPORTLIST , MESSAGE : {0} ,STACK TRACE : {1}", ex.Message, ex.StackTrace));
                                }
                                break;
                            // This is the reply to the request sent after CREDITINFO, and nothing
                            // is read from it.
                            case "CURRTIME":
                                break;
                        }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(string.Format("ERROR AT PROCEESS ALL COMMNADS , MESSAGE : {0} ,STACK TRACE : {1}", ex.Message, ex.StackTrace));
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// First notifies CloseApplication subscribers. Then, if the client can send, it clears
        /// IsLoggedin so a later reconnect does not log in again, and sends a LOGINDETAILS "LOGGED
        /// OUT" line followed by LOGOUT with the player's email. The socket itself is not closed
        /// here.
        /// </summary>
        public async Task SendLogout()
        {
            try
            {
                MessagingCenter.Send((App)(App.Current), "CloseApplication");
                if (App.objMainUserViewModel.objAsyncSocketClient.SendCommand != null)
                {
                    IsLoggedin = false;
                    var DeviceInfoLog = " Height= " + App.DisplayScreenHeight.ToString() + " Width= " + App.DisplayScreenWidth.ToString() + " Density= " + App.DSF.ToString() + " ScaleX= " + App.DisplayScaleX.ToString() + " ScaleY= " + App.DisplayScaleY.ToString() + " BarHeight= " + App.BarHeight.ToString();
                    App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("LOGINDETAILS\t{0}\t{1}\t{2}\tLOGGED OUT\t{3}\t{4}\n", UserEmail, SkinID, ModCommon.CurrentDevice, DeviceInfo.Name + "[" + DeviceInfo.VersionString + "]" + DeviceInfoLog, ModCommon.MyIPAddress));
                    App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("LOGOUT\t{0}\n", App.objMainUserViewModel.UserEmail));

                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(string.Format("ERROR SendLogout MESSAGE : {0} ,STACK TRACE : {1}", ex.Message, ex.StackTrace));
            }
        }


        /// <summary>
        /// While this is true, ProcessAllCommands leaves incoming lines queued.
        /// </summary>
        public bool IsAnimating = false;
        /// <summary>
        /// For example, SetAnimationDuration(800) holds every command that arrives for 800 ms, then
        /// drains them in order. The drain is started without awaiting, which changes nothing
        /// because it runs synchronously. Overlapping calls share one flag, so the first call to
        /// finish releases the queue.
        /// </summary>
        public async Task SetAnimationDuration(int delay)
        {
            try
            {
                IsAnimating = true;
                await Task.Delay(delay);
                IsAnimating = false;
                ProcessAllCommands();
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Queues the toast on the main thread and returns at once, before the toast shows.
        /// Failures in either step are swallowed.
        /// </summary>
        public Task ShowToast(string Message)
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        CustomToast.LongMessageBottom(Message);
                    }
                    catch (Exception ex)
                    {
                    }
                });
            }
            catch (Exception ex)
            {
            }
            return Task.CompletedTask;
        }





        /// <summary>
        /// Returns false and raises nothing when the new value equals the stored one under the
        /// default comparer; for example, setting PlayerCount to 12 twice notifies once. onChanged
        /// runs before PropertyChanged, and CallerMemberName supplies the calling property's name.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value,
            [CallerMemberName] string propertyName = "",
            Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            onChanged?.Invoke();
            OnPropertyChanged(propertyName);
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The handler list is copied to a local first, so a handler removed on another thread
        /// between the null check and the call cannot leave a null delegate to invoke.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            var changed = PropertyChanged;
            if (changed == null)
                return;

            changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
