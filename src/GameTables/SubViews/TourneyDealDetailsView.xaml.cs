/*
 * Shows a deal popup that lists players parsed from a delimited string, highlights the current
 * user's row, and counts down until the popup hides itself. LoadTourneyDealInfo fills the list and
 * starts a one-second System.Timers.Timer on the main thread. The timer's UpdateTime handler
 * lowers the shared timeLeft value and updates the bound TimerCount text. The accept, reject and
 * close handlers raise PopupCommand with a command string and then call ClosePopup. ClosePopup
 * hides the view, stops the timer and sets it to null, so the next load creates a fresh timer.
 */
using System;
using System.Collections.ObjectModel;
using System.Timers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.CocossharpGameTable.POPUPPAGES;

namespace WelmeRa.Views.GameTables.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TourneyDealDetailsView : ContentView
    {
        /// <summary>
        /// Rows are cleared and rebuilt on each load, then assigned as the list's ItemsSource.
        /// </summary>
        ObservableCollection<DealDataClass> TourneyDealPlayerlist = new ObservableCollection<DealDataClass>();
        /// <summary>
        /// Set to null by ClosePopup and recreated by LoadTourneyDealInfo when it finds it null.
        /// </summary>
        Timer DealPopupOpenTimer = new Timer();
       
        /// <summary>
        /// Text shown for the countdown; views bind to it because the control is its own
        /// BindingContext.
        /// </summary>
        public static readonly BindableProperty TimerCountProperty = BindableProperty.Create(nameof(TimerCount), typeof(string), typeof(TourneyDealDetailsView), "0");
        public string TimerCount
        {
            get { return (string)GetValue(TimerCountProperty); }
            set { SetValue(TimerCountProperty, value); }
        }

        public static readonly BindableProperty ReadyToDealProperty = BindableProperty.Create(nameof(ReadyToDeal), typeof(string), typeof(TourneyDealDetailsView), "0");
        public string ReadyToDeal
        {
            get { return (string)GetValue(ReadyToDealProperty); }
            set { SetValue(ReadyToDealProperty, value); }
        }
        TimeSpan timeLeft;

        public TourneyDealDetailsView()
        {
            // The binding context is set before the XAML loads, so bindings in the markup resolve
            // against this view's own properties.
            BindingContext = this;
            InitializeComponent();
        }
        public void LoadTourneyDealInfo(string DealData, int PopupTime, int ElapsedTime)
        {
            Device.BeginInvokeOnMainThread(() => {
                try
                {
                    TourneyDealPlayerlist.Clear();
                    // An empty string leaves the list cleared and does not reassign ItemsSource.
                    if (DealData != "")
                    {
                        string[] Playersarr = DealData.Split('|');

                        if (Playersarr.Length > 0)
                        {
                            for (int i = 0; i < Playersarr.Length; i++)
                            {
                                // For example, "1]name-100" yields serial "1", name "name" and
                                // payout "100". An entry with fewer than three parts throws here,
                                // and the catch below logs it, keeping only the rows added before
                                // it.
                                string[] Playerinfo = Playersarr[i].Split(']', '-');

                                // The row whose name matches the signed-in user's email gets
                                // yellow text; every other row gets white text.
                                string Color = Playerinfo[1].Trim() == App.objMainUserViewModel.UserEmail ? "#FFFF00" : "#FFFFFF";
                                TourneyDealPlayerlist.Add(new DealDataClass { PlayerSrNo = Playerinfo[0].Trim(), PlayerName = Playerinfo[1].Trim(), PlayerPayout = Playerinfo[2].Trim(), PlayerColor = Color });
                            }
                        }
                        TourneyDealPlayerList.ItemsSource = TourneyDealPlayerlist;
                    }
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error LoadTourneyDealInfo[INNER 1]" + ex.Message + ex.StackTrace);
                }

                try
                {
                    // Remaining seconds, for example PopupTime 30 and ElapsedTime 10 give 20,
                    // shown as "20 sec".
                    var result = PopupTime - ElapsedTime;
                    if(DealPopupOpenTimer == null)
                    {
                        DealPopupOpenTimer = new Timer();
                    }

                    TimerCount = string.Format("{0} sec", result);
                    TimeSpan time = TimeSpan.FromSeconds(Convert.ToInt32(result));
                    // The hh format keeps only the hours part, so any whole days are dropped; 20
                    // seconds becomes "00:00:20" and parses back to 20 seconds.
                    string str = time.ToString(@"hh\:mm\:ss");

                    timeLeft = TimeSpan.ParseExact(str, @"hh\:mm\:ss", System.Globalization.CultureInfo.InvariantCulture);

                    DealPopupOpenTimer.Interval = 1000;
                    // Detaching first keeps a reused timer from counting down twice a tick.
                    DealPopupOpenTimer.Elapsed -= UpdateTime;
                    DealPopupOpenTimer.Elapsed += UpdateTime;
                    // Elapsed fires on a thread-pool thread, which is why UpdateTime marshals its
                    // UI update to the main thread.
                    DealPopupOpenTimer.Start();
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error LoadTourneyDealInfo[INNER 2]" + ex.Message + ex.StackTrace);
                }
            });
        }
        private void UpdateTime(object sender, EventArgs e)
        {
            try
            {
                timeLeft = timeLeft.Subtract(TimeSpan.FromSeconds(1));
                // From 20 seconds, the first tick gives 19 seconds, shown as "00:19 sec".
                string countText = string.Format("{0}", timeLeft.ToString(@"mm\:ss")) + " sec";
                Device.BeginInvokeOnMainThread(() => TimerCount = countText);

                // The negative check also closes the popup when the countdown started at zero,
                // because the first tick then reaches minus one second.
                if ((timeLeft.Minutes == 0 && timeLeft.Seconds == 0) || timeLeft < TimeSpan.Zero)
                {
                    // Called from the timer thread; ClosePopup moves its own work to the main
                    // thread.
                    ClosePopup();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error LoadTourneyDealInfo-UpdateTime " + ex.Message);
            }
        }
        void OnBtnAccept(VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // Subscribers receive a one-element array. With no subscribers, the popup still
                // closes.
                PopupCommand?.Invoke(new string[] { "ICMACCEPT" });
                ClosePopup();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error LoadTourneyDealInfo OnBtnAccept " + ex.Message + ex.StackTrace);
            }
        }
        void OnBtnReject(VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                PopupCommand?.Invoke(new string[] { "ICMDECLINED" });
                ClosePopup();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error LoadTourneyDealInfo OnBtnReject " + ex.Message + ex.StackTrace);
            }
        }
        void OnBtnClosePopup(System.Object sender, EventArgs args)
        {
            try
            {
                // Closing the popup sends the same command as rejecting the deal.
                PopupCommand?.Invoke(new string[] { "ICMDECLINED" });
                ClosePopup();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error LoadTourneyDealInfo OnBtnClosePopup " + ex.Message + ex.StackTrace);
            }
        }
        public event PopupCommandDelegate PopupCommand;

        public void ClosePopup()
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
               {
                   try
                   {
                       // The view is hidden first, then the timer is stopped and dropped, so the
                       // next LoadTourneyDealInfo call creates a new timer.
                       this.IsVisible = false;
                       if (DealPopupOpenTimer != null)
                       {
                           DealPopupOpenTimer.Stop();
                       }
                       DealPopupOpenTimer = null;
                   }
                   catch (Exception ex)
                   {
                       ModCommon.TraceLog("Error LoadTourneyDealInfo-ClosePopup INNER " + ex.Message);
                   }
               });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error LoadTourneyDealInfo-ClosePopup " + ex.Message);
            }
        }
    }
}
