/*
 * Shows a buy-in popup at a card table. When the page appears, it reads ObjCreditBox to set up a
 * range slider and labels. Unless the request is manual, it also starts a one-second countdown
 * that pops the page when it reaches zero. The buttons turn the chosen amount into a string-array
 * command raised through PopupCommand: "CREDIT" for a seated player, "SEATONTABLE" with the seat
 * number otherwise, or "CLOSECREDITPOPUP" on some closes. They then pop the popup stack. Callers
 * set ObjCreditBox, IsSeated and the button mode (IsShowSeatButton) before the page appears, and
 * OnDisappearing stops and nulls the shared timer whatever closed the page.
 */
using Rg.Plugins.Popup.Pages;
using System;
using Rg.Plugins.Popup.Services;
using static WelmeRa.UtilityClasses.ModCommon;
using WelmeRa.UtilityClasses;
using System.Timers;
using Device = Xamarin.Forms.Device;
using Xamarin.Forms.Xaml;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreditForm : PopupPage, IDisposable
    {
        /// <summary>
        /// Limits and balances the form is built from. LoadCreditSetting and every button handler
        /// read it, so it must be assigned before the page appears. If it is null, the exception is
        /// caught and logged, and the slider keeps its XAML defaults.
        /// </summary>
        public Models.AskCreditData ObjCreditBox;
        /// <summary>
        /// Remaining countdown. It is set from timeToWait in LoadCreditSetting and lowered by one
        /// second on each timer tick.
        /// </summary>
        TimeSpan timeLeft;
        /// <summary>
        /// Cleared by every handler that stops the countdown and by OnDisappearing.
        /// </summary>
        public bool IsPageOpen = false;
        /// <summary>
        /// Chooses the command the amount buttons send. A seated player gets "CREDIT"; otherwise
        /// the player gets "SEATONTABLE" with the seat number. It also gates the below-minimum
        /// reload rule.
        /// </summary>
        public bool IsSeated;

        /// <summary>
        /// Countdown timer. Close paths set it to null, and LoadCreditSetting creates a new one if
        /// it finds null.
        /// </summary>
        Timer _timer = new Timer();

        /// <summary>
        /// Countdown length in seconds, replaced by the constructor argument.
        /// </summary>
        int timeToWait = 30;
        public event PopupCloseDelegate PopupClose;
        public event PopupCommandDelegate PopupCommand;
        /// <summary>
        /// One guard shared by the confirm, seat, min and max buttons. The first tap raises it to 1
        /// and proceeds; any later tap sees it above 1 and returns. Paths that only show a toast
        /// reset it to 0 so the player can try again. Paths that send a command leave it raised, so
        /// no second command can be sent from this page.
        /// </summary>
        int ClickCounter = 0;

        /// <summary>
        /// The only resource released by Dispose(true). It owns no descriptor: one that owned the zero handle
        /// would close the process's descriptor 0, whichever file or socket holds it by then.
        /// </summary>
        System.Runtime.InteropServices.SafeHandle handle = new Microsoft.Win32.SafeHandles.SafeFileHandle(IntPtr.Zero, false);
        /// <summary>
        /// Set once by Dispose(bool). Any later call returns at once.
        /// </summary>
        private bool disposed = false;

        public CreditForm(int TimeToWait)
        {
            // Stored before InitializeComponent so LoadCreditSetting later starts the countdown
            // from this value rather than the default 30.
            timeToWait = TimeToWait;
            InitializeComponent();

            // Shrinks four labels on Android screens of width 720 or less. Other platforms keep
            // the XAML font sizes.
            if (Device.RuntimePlatform == "Android" && App.DisplayScreenWidth <= 720)
            {
                lblBalance.FontSize = 11;
                lblAvailabelCredit.FontSize = 11;
                lblStakesHeader.FontSize = 11;
                lblStakes.FontSize = 11;
            }
            // Attaches the platform effect registered under this resolution id to the slider. The
            // upper-value handler keeps the "N Chips" label in step as the thumb moves.
            BlindsRangeSlider.Effects.Add(Xamarin.Forms.Effect.Resolve("EffectsSlider.NativeRangeSliderRenderer"));
            BlindsRangeSlider.UpperValueChanged += BlindsRangeSliderOnUpperValueChanged;
        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // Runs on each appearance, after the base call, so the slider and countdown are
                // rebuilt from the current ObjCreditBox.
                LoadCreditSetting();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TableCreditForm " + ex.Message);
            }
        }

        /// <summary>
        /// Builds the slider range in three passes, each of which can overwrite the last. First it
        /// pins the whole range to one starting value. Then it raises the maximum to whichever is
        /// smaller, the player's Credit or the room left at the table. Finally it zeroes everything
        /// when the table credit is already at Max_Limit.
        /// </summary>
        private void LoadCreditSetting()
        {
            try
            {
                BlindsRangeSlider.Margin = new Xamarin.Forms.Thickness(20, 0, 25, 0);

                BlindsRangeSlider.StepValue = (float)ObjCreditBox.BigBlind;

                lblAvailabelCredit.Text = ObjCreditBox.Credit.ToString();
                // Room left at the table. For example, with Max_Limit 1000 and TableCredit 200 it
                // is 800.
                double currentBalance = ObjCreditBox.Max_Limit - ObjCreditBox.TableCredit;

                bool IsSet = false;
                // Case for a player whose credit is under the table minimum but, added to chips
                // already on the table, reaches it. For example, with Min_Limit 100, TableCredit
                // 50 and Credit 80: 80 < 100 and 130 >= 100, so the range is pinned to 80. Later,
                // currentBalance 950 > 80 keeps the maximum at 80.
                if (ObjCreditBox.Credit < ObjCreditBox.Min_Limit && ObjCreditBox.Credit > 0 &&
                    (ObjCreditBox.TableCredit+ObjCreditBox.Credit >= ObjCreditBox.Min_Limit))
                {
                    IsSet = true;
                    BlindsRangeSlider.MinimumValue = (float)ObjCreditBox.Credit;
                    BlindsRangeSlider.MaximumValue = (float)ObjCreditBox.Credit;
                    BlindsRangeSlider.LowerValue = (float)ObjCreditBox.Credit;
                    BlindsRangeSlider.UpperValue = (float)ObjCreditBox.Credit;
                }

                // Otherwise the range starts pinned at Min_Limit.
                if (!IsSet)
                {
                    BlindsRangeSlider.MinimumValue = (float)ObjCreditBox.Min_Limit;

                    BlindsRangeSlider.MaximumValue = (float)ObjCreditBox.Min_Limit;

                    BlindsRangeSlider.LowerValue = (float)ObjCreditBox.Min_Limit;
                    BlindsRangeSlider.UpperValue = (float)ObjCreditBox.Min_Limit;
                }

                lblMin.Text = ObjCreditBox.Min_Limit.ToString();
                lblMax.Text = ObjCreditBox.Max_Limit.ToString();
                lblStakes.Text = ObjCreditBox.Min_Limit.ToString() + "/" + ObjCreditBox.Max_Limit.ToString();

                // Caps the maximum at what the player can pay or what the table can still take.
                // For example, with Min_Limit 100, Credit 5000 and currentBalance 800, the maximum
                // becomes 800 and the thumb rests at 100. With Credit 300 and currentBalance 800,
                // the maximum and thumb are both 300.
                if (currentBalance > ObjCreditBox.Credit)
                {
                    BlindsRangeSlider.MaximumValue = (float)ObjCreditBox.Credit;

                    BlindsRangeSlider.UpperValue = (float)ObjCreditBox.Credit;
                }
                else
                {
                    BlindsRangeSlider.MaximumValue = (float)currentBalance;

                    BlindsRangeSlider.UpperValue = (float)ObjCreditBox.Min_Limit;
                }

                // Table credit already at the limit. A zero minimum and maximum make the min and
                // max buttons show "Cannot Buy-In any more chips."
                if (ObjCreditBox.TableCredit == ObjCreditBox.Max_Limit)
                {
                    BlindsRangeSlider.MinimumValue = 0;
                    BlindsRangeSlider.MaximumValue = 0;
                    BlindsRangeSlider.UpperValue = 0;
                    BlindsRangeSlider.LowerValue = 0;
                }

                lblCurrentSlidervalue.Text = Convert.ToString(BlindsRangeSlider.UpperValue) + " Chips";

                // Manual requests get no countdown and an empty time label. Their min and max
                // buttons also close the page themselves.
                if (!ObjCreditBox.IsManually)
                {
                    if (_timer == null)
                        _timer = new Timer();

                    lblTimeSpan.Text = string.Format("{0}s", timeToWait);

                    // Builds a d.hh:mm:ss string, so a wait of 30 becomes "00.00:00:30", which is
                    // 30 seconds. A wait of 60 or more puts the seconds field out of range. Parse
                    // then throws, the catch below logs it, and the timer is not started.
                    timeLeft = TimeSpan.Parse(string.Format("00.00:00:{0}", timeToWait));
                    _timer.Interval = 1000;
                    // The handler is attached to whichever timer instance is current. A timer
                    // recreated after being nulled gets its own subscription here.
                    _timer.Elapsed += UpdateTime;
                    _timer.Start();
                }
                else
                {
                    lblTimeSpan.Text = "";
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error LoadCreditSetting " + ex.Message);
            }
        }

        /// <summary>
        /// Rewrites the chips label on every change of the upper thumb. It is the same format
        /// LoadCreditSetting uses for the starting value.
        /// </summary>
        void BlindsRangeSliderOnUpperValueChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                lblCurrentSlidervalue.Text = BlindsRangeSlider.UpperValue.ToString() + " Chips";
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-BlindsRangeSliderOnUpperValueChanged " + ex.Message);
            }
        }

        void UpdateTime(object sender, EventArgs e)
        {
            try
            {
                //reduce one second to the time remaining
                timeLeft = timeLeft.Subtract(TimeSpan.FromSeconds(1));

                // Timer.Elapsed runs on a thread-pool thread, so label updates and popping the
                // page are marshalled to the UI thread. timeLeft is decremented before that, off the
                // UI thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        // timeLeft.Seconds is only the seconds component, so a countdown that starts
                        // at 30 closes the page after 30 ticks. Once the timer is nulled, no later
                        // tick can pop a second page.
                        lblTimeSpan.Text = timeLeft.ToString("%s") + "s";

                        //if timer is 0 stop the countdown
                        if (timeLeft.Seconds == 0)
                        {
                            //stop timer
                            IsPageOpen = false;
                            // The timer is stopped and nulled before the pop. OnDisappearing,
                            // which the pop triggers, then finds it already null.
                            _timer.Stop();
                            _timer = null;

                            if (PopupNavigation.Instance.PopupStack.Count > 0)
                            {
                                // Pops whatever popup is on top of the stack.
                                PopupNavigation.Instance.PopAsync();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ModCommon.TraceLog("Error TableCreditForm-UpdateTime1 " + ex.Message);
                    }
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TableCreditForm-UpdateTime " + ex.Message);
            }
        }

        /// <summary>
        /// Buy-in for a seated player. It sends "CREDIT" with either the slider amount or, under
        /// the below-minimum reload rule, the whole Credit. It then raises PopupClose and pops the
        /// page. The command is raised before PopupClose, so listeners receive the amount before
        /// the close. OnDisappearing raises PopupClose again when the pop completes.
        /// </summary>
        void OnBtnConfirmPopup(Xamarin.Forms.VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                ClickCounter++;

                if (ClickCounter > 1)
                    return;

                // The form stays open, and its countdown runs on, until a buy-in is sent: closing
                // then stops the countdown and clears IsPageOpen (OnDisappearing).
                //Sends the slider value along with the buyin.
                double BuyIn = Math.Round(BlindsRangeSlider.UpperValue, 2);

                // The amount must not exceed the player's Credit, and Credit must be positive.
                // Otherwise the player gets the Mongolian-language toast and may tap again.
                if (BuyIn <= ObjCreditBox.Credit && ObjCreditBox.Credit > 0)
                {
                    // The chips on the table after the buy-in must stay within [Min_Limit,
                    // Max_Limit]. For example, with TableCredit 50, a 300 buy-in, Min_Limit 100
                    // and Max_Limit 1000, the total is 350, so "300" is sent.
                    if ((BuyIn + ObjCreditBox.TableCredit >= ObjCreditBox.Min_Limit) &&
                    (BuyIn + ObjCreditBox.TableCredit <= ObjCreditBox.Max_Limit))
                    {
                        PopupCommand?.Invoke(new string[] { "CREDIT", App.objMainUserViewModel.UserEmail, BuyIn.ToString() });

                        PopupClose?.Invoke();

                        if (PopupNavigation.Instance.PopupStack.Count > 0)
                        {
                            PopupNavigation.Instance.PopAsync();
                        }
                    }
                    else if (allowBelowMinRealodCredit == "Y" && IsSeated && ObjCreditBox.Credit <= ObjCreditBox.Min_Limit)
                    {
                        // Below-minimum reload: this sends all of Credit, not the slider value.
                        // For example, with Credit 60, TableCredit 0 and Min_Limit 100, the slider
                        // total fails the check above, so "60" is sent.
                        PopupCommand?.Invoke(new string[] { "CREDIT", App.objMainUserViewModel.UserEmail, ObjCreditBox.Credit.ToString() });

                        PopupClose?.Invoke();

                        if (PopupNavigation.Instance.PopupStack.Count > 0)
                        {
                            PopupNavigation.Instance.PopAsync();
                        }

                    }
                    else
                    {
                        UtilityClasses.CustomToast.ShortMessage("Cannot Buy-In, Chips are below Min Limit.");
                        ClickCounter = 0;
                    }
                }
                else
                {
                    UtilityClasses.CustomToast.ShortMessage("Чипс хангалтгүй");
                    ClickCounter = 0;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TableCreditForm-OnBtnConfirmPopup " + ex.Message);
            }
        }

        /// <summary>
        /// Seat request for a player who is not seated. It sends the slider's upper value with the
        /// seat number and makes no limit checks of its own. ClickCounter is never reset here, so
        /// this button works once per page.
        /// </summary>
        void OnBtnSeatOnTable(Xamarin.Forms.VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                ClickCounter++;

                if (ClickCounter > 1)
                    return;

                IsPageOpen = false;

                if (_timer != null)
                    _timer.Stop();
                // Nulled even when already null, so later close paths and OnDisappearing skip the
                // Stop call.
                _timer = null;

                //Sends the slider value along with the buyin.
                double BuyIn = Convert.ToDouble(BlindsRangeSlider.UpperValue);

                PopupCommand?.Invoke(new string[] { "SEATONTABLE", App.objMainUserViewModel.UserEmail, BuyIn.ToString(), ObjCreditBox.SeatNo.ToString() });

                PopupClose?.Invoke();

                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TableCreditForm-OnBtnConfirmPopup " + ex.Message);
            }
        }

        /// <summary>
        /// Plain close, shown in buy-in mode. It sends no command and relies on OnDisappearing to
        /// raise PopupClose.
        /// </summary>
        void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                IsPageOpen = false;
                if (_timer != null)
                    _timer.Stop();

                _timer = null;

                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TableCreditForm-OnBtnClosePopup " + ex.Message);
            }
        }

        /// <summary>
        /// Close shown in seat mode. Unlike OnBtnClosePopup, it tells the listener through
        /// "CLOSECREDITPOPUP" with the seat number that the seat was not taken.
        /// </summary>
        void OnBtnCloseSeatOnTablePopup(object sender, EventArgs args)
        {
            try
            {
                IsPageOpen = false;

                if (_timer != null)
                    _timer.Stop();
                _timer = null;

                PopupCommand?.Invoke(new string[] { "CLOSECREDITPOPUP", App.objMainUserViewModel.UserEmail, ObjCreditBox.SeatNo.ToString() });

                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TableCreditForm-OnBtnCloseSeatOnTablePopup " + ex.Message);
            }
        }

        /// <summary>
        /// Lets other code close the form from any thread. All work runs on the UI thread, and any
        /// exception inside is dropped without logging.
        /// </summary>
        public void AutoCloseForm()
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        IsPageOpen = false;

                        if (_timer != null)
                            _timer.Stop();
                        _timer = null;

                        PopupClose?.Invoke();

                        if (PopupNavigation.Instance.PopupStack.Count > 0)
                        {
                            PopupNavigation.Instance.PopAsync();
                        }
                    }
                    catch (Exception) { }
                });
            }
            catch (Exception) { }
        }

        /// <summary>
        /// If the user is already seated then OK button is shown and "Seat On Table" button will not be shown.
        /// OK button will be used to buy-in chips.
        /// </summary>
        public void IsShowSeatButton(bool IsShow)
        {
            try
            {
                // Each mode shows one action button and its own close button. Seat mode pairs
                // "Seat On Table" with the close that sends "CLOSECREDITPOPUP"; buy-in mode pairs
                // OK with the silent close.
                if (IsShow)
                {
                    ImgConfirm.IsVisible = false;
                    ImgSeatOnTable.IsVisible = true;

                    ImgClosePopup.IsVisible = false;
                    ImgClosePopupSeatOnTable.IsVisible = true;
                }
                else
                {
                    ImgSeatOnTable.IsVisible = false;
                    ImgConfirm.IsVisible = true;

                    ImgClosePopupSeatOnTable.IsVisible = false;
                    ImgClosePopup.IsVisible = true;
                }
            }
            catch (Exception ex)
            {
                TraceLog("Error TableCreditForm-IsShowSeatButton " + ex.Message);
            }
        }

        protected override void OnDisappearing()
        {
            try
            {
                // Every way the page leaves ends here, so the timer is stopped and PopupClose
                // raised even when a handler above already did one of these.
                base.OnDisappearing();

                IsPageOpen = false;
                if (_timer != null)
                {
                    _timer.Stop();
                    _timer = null;
                }

                PopupClose?.Invoke();

                // Detaches the page's visual tree. An instance shown again after this has no
                // controls.
                if (Content != null)
                {
                    Content = null;
                }
            }
            catch (Exception ex)
            {
                TraceLog("Error CreditForm OnDisappearing " + ex.Message);
            }
        }

        /// <summary>
        /// Quick buy-in at the slider minimum, which LoadCreditSetting set to Credit or Min_Limit,
        /// or 0 when the table is full. A seated player gets "CREDIT", any other player
        /// "SEATONTABLE" with the seat number.
        /// </summary>
        void OnMinAmountClick(object sender, EventArgs args)
        {
            try
            {
                ClickCounter++;

                if (ClickCounter > 1)
                    return;

                if (BlindsRangeSlider.MinimumValue > 0 && ObjCreditBox.Credit > 0)
                {
                    // Below-minimum reload for a seated player. If table chips plus Credit fall
                    // short of the slider minimum, all of Credit is sent; otherwise the minimum is
                    // sent. For example, with TableCredit 50, Credit 80 and minimum 80, the total
                    // is 130, so "80" is sent.
                    if (allowBelowMinRealodCredit == "Y" && IsSeated)
                    {
                        if ((float)(ObjCreditBox.TableCredit + ObjCreditBox.Credit) < BlindsRangeSlider.MinimumValue)
                        {
                            if (IsSeated)
                            {
                                PopupCommand?.Invoke(new string[] { "CREDIT", App.objMainUserViewModel.UserEmail, ObjCreditBox.Credit.ToString() });
                            }
                            else
                            {
                                PopupCommand?.Invoke(new string[] { "SEATONTABLE", App.objMainUserViewModel.UserEmail, BlindsRangeSlider.MinimumValue.ToString(), ObjCreditBox.SeatNo.ToString() });
                            }
                        }
                        else
                        {
                            if (IsSeated)
                            {
                                PopupCommand?.Invoke(new string[] { "CREDIT", App.objMainUserViewModel.UserEmail, BlindsRangeSlider.MinimumValue.ToString() });
                            }
                            else
                            {
                                PopupCommand?.Invoke(new string[] { "SEATONTABLE", App.objMainUserViewModel.UserEmail, BlindsRangeSlider.MinimumValue.ToString(), ObjCreditBox.SeatNo.ToString() });
                            }
                        }
                    }
                    else if ((ObjCreditBox.TableCredit + ObjCreditBox.Credit) < ObjCreditBox.Min_Limit)
                    {
                        UtilityClasses.CustomToast.ShortMessage("Cannot Buy-In, Chips are below Min Limit.");
                        ClickCounter = 0;
                    }
                    else
                    {
                        if (IsSeated)
                        {
                            PopupCommand?.Invoke(new string[] { "CREDIT", App.objMainUserViewModel.UserEmail, BlindsRangeSlider.MinimumValue.ToString() });
                        }
                        else
                        {
                            PopupCommand?.Invoke(new string[] { "SEATONTABLE", App.objMainUserViewModel.UserEmail, BlindsRangeSlider.MinimumValue.ToString(), ObjCreditBox.SeatNo.ToString() });
                        }
                    }
                }
                else
                {
                    UtilityClasses.CustomToast.ShortMessage("Cannot Buy-In any more chips.");
                    ClickCounter = 0;
                }

                // Only manual requests close here, and they close even after a toast. A countdown
                // form stays open after sending until it times out or is closed.
                if (ObjCreditBox.IsManually)
                {
                    if (PopupNavigation.Instance.PopupStack.Count > 0)
                    {
                        PopupNavigation.Instance.PopAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TableCreditForm-OnMinAmountClick " + ex.Message);
            }
        }

        /// <summary>
        /// Quick buy-in at the slider maximum, the capped amount from LoadCreditSetting. A player
        /// who is not seated may only take a seat when that maximum lies within [Min_Limit,
        /// Max_Limit].
        /// </summary>
        void OnMaxAmountClick(object sender, EventArgs args)
        {
            try
            {
                ClickCounter++;

                if (ClickCounter > 1)
                    return;

                if (BlindsRangeSlider.MaximumValue > 0 && ObjCreditBox.Credit > 0)
                {
                    // Under the reload rule, a seated player's maximum is sent with no limit
                    // check.
                    if (allowBelowMinRealodCredit == "Y" && IsSeated)
                    {
                        if (IsSeated)
                        {
                            PopupCommand?.Invoke(new string[] { "CREDIT", App.objMainUserViewModel.UserEmail, BlindsRangeSlider.MaximumValue.ToString() });
                        }
                        else
                        {
                            if (BlindsRangeSlider.MaximumValue >= ObjCreditBox.Min_Limit && BlindsRangeSlider.MaximumValue <= ObjCreditBox.Max_Limit)
                            {
                                PopupCommand?.Invoke(new string[] { "SEATONTABLE", App.objMainUserViewModel.UserEmail, BlindsRangeSlider.MaximumValue.ToString(), ObjCreditBox.SeatNo.ToString() });
                            }
                            else
                            {
                                UtilityClasses.CustomToast.ShortMessage("Cannot Buy-In any more chips.");
                                ClickCounter = 0;
                            }
                        }
                    }
                    else if ((ObjCreditBox.TableCredit + BlindsRangeSlider.MaximumValue) < ObjCreditBox.Min_Limit)
                    {
                        UtilityClasses.CustomToast.ShortMessage("Боломжгүй! Таны оруулсан дүн дээд хязгаараас бага байна.");
                        ClickCounter = 0;
                    }
                    else
                    {
                        if (IsSeated)
                        {
                            PopupCommand?.Invoke(new string[] { "CREDIT", App.objMainUserViewModel.UserEmail, BlindsRangeSlider.MaximumValue.ToString() });
                        }
                        else
                        {
                            if (BlindsRangeSlider.MaximumValue >= ObjCreditBox.Min_Limit && BlindsRangeSlider.MaximumValue <= ObjCreditBox.Max_Limit)
                            {
                                PopupCommand?.Invoke(new string[] { "SEATONTABLE", App.objMainUserViewModel.UserEmail, BlindsRangeSlider.MaximumValue.ToString(), ObjCreditBox.SeatNo.ToString() });
                            }
                            else
                            {
                                UtilityClasses.CustomToast.ShortMessage("Cannot Buy-In any more chips.");
                                ClickCounter = 0;
                            }
                        }
                    }
                }
                else
                {
                    UtilityClasses.CustomToast.ShortMessage("Cannot Buy-In any more chips.");
                    ClickCounter = 0;
                }

                // Same rule as OnMinAmountClick: only a manual request closes the page here.
                if (ObjCreditBox.IsManually)
                {
                    if (PopupNavigation.Instance.PopupStack.Count > 0)
                    {
                        PopupNavigation.Instance.PopAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TableCreditForm-OnMaxAmountClick " + ex.Message);
            }
        }

        /// <summary>
        /// Hardware back behaves like the seat-mode close button and sends "CLOSECREDITPOPUP" in
        /// either mode, before popping the stack itself.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            try
            {
                IsPageOpen = false;

                if (_timer != null)
                    _timer.Stop();
                _timer = null;

                PopupCommand?.Invoke(new string[] { "CLOSECREDITPOPUP", App.objMainUserViewModel.UserEmail, ObjCreditBox.SeatNo.ToString() });

                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TableCreditForm-OnBtnCloseSeatOnTablePopup " + ex.Message);
            }
            return false;
        }


        #region IDisposable
        /// <summary>
        /// Releases the handle only when called with disposing true. The disposed flag makes any
        /// repeat call a no-op.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                handle.Dispose();
            }

            disposed = true;
        }

        /// <summary>
        /// Goes through the public Dispose, so a finalized instance takes the same path as an
        /// explicit call.
        /// </summary>
        ~CreditForm()
        {
            Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            // Once disposed, the finalizer is not needed and is suppressed.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
