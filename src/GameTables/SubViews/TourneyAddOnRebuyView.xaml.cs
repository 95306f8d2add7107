/*
 * Shows a tournament rebuy or add-on offer with a countdown and reports the player's choice. A
 * caller passes offer data to LoadTourneyAddonRebuyInfo, which runs on the main thread, picks the
 * rebuy or add-on panel by the header text, fills the labels and starts a one-second timer. Each
 * tick decrements the shared timeLeft and refreshes TimerCount until the countdown closes the
 * popup. Button handlers raise PopupCommand with a command string, and most of them also close the
 * popup. ClosePopup hides the view and stops and discards the timer, which the next load
 * recreates.
 */
using System;
using System.Globalization;
using TouchEffect.EventArgs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.Models;

namespace WelmeRa.Views.GameTables.SubViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TourneyAddOnRebuyView : ContentView
	{
		/// <summary>
		/// Raised with a one-element string array holding a command code: REBUYBREAK1, REBUYBREAK2,
		/// ADDON or DEPOSIT.
		/// </summary>
		public event CocossharpGameTable.POPUPPAGES.PopupCommandDelegate PopupCommand;

		/// <summary>
		/// Countdown text shown by the view. It is set to the raw TotalTime at load, e.g. "30 sec",
		/// and defaults to "0".
		/// </summary>
		public static readonly BindableProperty TimerCountProperty
		   = BindableProperty.Create("TimerCount", typeof(string), typeof(TourneyAddOnRebuyView), "0", BindingMode.TwoWay);
		public string TimerCount
		{
			get { return (string)GetValue(TimerCountProperty); }
			set { SetValue(TimerCountProperty, value); }
		}

		/// <summary>
		/// Loading clears this flag and the add-on flag first, then sets at most one of them.
		/// </summary>
		public static readonly BindableProperty IsVisibleRebuyProperty
		  = BindableProperty.Create("IsVisibleRebuy", typeof(bool), typeof(TourneyAddOnRebuyView), false, BindingMode.TwoWay);
		public bool IsVisibleRebuy
		{
			get { return (bool)GetValue(IsVisibleRebuyProperty); }
			set { SetValue(IsVisibleRebuyProperty, value); }
		}

		public static readonly BindableProperty IsVisibleAddOnProperty
		  = BindableProperty.Create("IsVisibleAddOn", typeof(bool), typeof(TourneyAddOnRebuyView), false, BindingMode.TwoWay);
		public bool IsVisibleAddOn
		{
			get { return (bool)GetValue(IsVisibleAddOnProperty); }
			set { SetValue(IsVisibleAddOnProperty, value); }
		}
		/// <summary>
		/// Written at load on the main thread and decremented by UpdateTime on the timer thread.
		/// </summary>
		private TimeSpan timeLeft;
		public TournamentRebuyAddOnData ObjTourneyRebuyData = new TournamentRebuyAddOnData();
		System.Timers.Timer _timer = new System.Timers.Timer();
		public TourneyAddOnRebuyView()
		{
			// Binding the view to itself lets the XAML bind directly to TimerCount and the
			// visibility flags. It is set before InitializeComponent so the bindings resolve
			// against it on creation.
			BindingContext = this;
			InitializeComponent();
			IsVisibleRebuy = false;
			IsVisibleAddOn = false;
		}
		public void LoadTourneyAddonRebuyInfo(TournamentRebuyAddOnData ObjTempDataData)
		{
			try
			{
				// Marshalled to the main thread because it touches labels and bindable properties.
				// Exceptions inside are logged there, since the outer catch only sees errors from
				// queuing the work.
				Device.BeginInvokeOnMainThread(() =>
				{
					try
					{
						// Both panels are cleared first, so a previous offer's panel is hidden
						// when the header matches neither branch.
						IsVisibleRebuy = false;
						IsVisibleAddOn = false;
						ObjTourneyRebuyData = ObjTempDataData;
						// ClosePopup nulls the timer, so a load after a close needs a new one.
						if (_timer == null)
						{
							_timer = new System.Timers.Timer();
						}
						TimerCount = string.Format("{0} sec", ObjTourneyRebuyData.TotalTime);
						TimeSpan varTime = new TimeSpan();

						if (ObjTourneyRebuyData.HeaderText == "Rebuy")
						{
							IsVisibleRebuy = true;
							// These are reset on every load so that a disabled state from an
							// earlier deactivated offer does not carry over.
							lblDeactivateRebuyMsg.IsVisible = false;
							ImgRebuy1.IsEnabled = true;
							ImgRebuy2.IsEnabled = true;
							lblTourneyPopupHeader.Text = ObjTourneyRebuyData.HeaderText;
							lblEligibleBalanceValue.Text = ObjTourneyRebuyData.EligibleBalance;
							lblRebuyCostValue.Text = ObjTourneyRebuyData.RubuyCost;
							lblChipsToAddValue.Text = ObjTourneyRebuyData.ChipsToAdded;
							lblTotalRebuyValue.Text = ObjTourneyRebuyData.TotalRebuys;


							if (ObjTourneyRebuyData.IsDeactivateRebuy)
							{
								lblDeactivateRebuyMsg.IsVisible = true;
								ImgRebuy1.IsEnabled = false;
								ImgRebuy2.IsEnabled = false;
							}
							varTime = TimeSpan.FromSeconds(Convert.ToInt32(ObjTourneyRebuyData.TotalTime));
						}
						else if (ObjTourneyRebuyData.HeaderText == "Add on")
						{
							IsVisibleAddOn = true;
							lblTourneyPopupHeader.Text = ObjTourneyRebuyData.HeaderText;
							lblMessage.Text = "Do you want to buy add on " + ObjTourneyRebuyData.AddOnChips + " chips for " + ObjTourneyRebuyData.AddOnAmount + "?";
							varTime = TimeSpan.FromSeconds(Convert.ToInt32(ObjTourneyRebuyData.TotalTime));
						}

						// Round-trips through hh:mm:ss. For spans under a day this gives back the
						// same value, e.g. TotalTime "90" gives "00:01:30", which is 1 min 30 s.
						string str = varTime.ToString(@"hh\:mm\:ss");
						timeLeft = TimeSpan.ParseExact(str, @"hh\:mm\:ss", CultureInfo.InvariantCulture);

						_timer.Interval = 1000;
						// Removing the handler before adding it keeps exactly one UpdateTime
						// handler when the same timer is reused across loads.
						_timer.Elapsed -= UpdateTime;
						_timer.Elapsed += UpdateTime;
						_timer.Start();
					}
					catch (Exception ex)
					{
						UtilityClasses.ModCommon.TraceLog("Error TourneyAddOnRebuyView " + ex.Message);
					}
				});
			}
			catch (Exception)
			{
			}
		}


		private void UpdateTime(object sender, System.EventArgs e)
		{
			try
			{
				// Runs on a System.Timers thread pool thread, not the UI thread; TimerCount is a
				// bindable property, so it is set on the main thread.
				timeLeft = timeLeft.Subtract(TimeSpan.FromSeconds(1));
				// Rebuy shows only the seconds component, while add-on shows minutes and seconds.
				// For example, 90 s becomes "01:29 sec" for add-on after the first tick.
				if (ObjTourneyRebuyData.HeaderText == "Rebuy")
				{
					string countText = timeLeft.ToString("ss") + " sec";
					Device.BeginInvokeOnMainThread(() => TimerCount = countText);
				}
				else
				{
					string countText = timeLeft.ToString(@"mm\:ss") + " sec";
					Device.BeginInvokeOnMainThread(() => TimerCount = countText);
				}
				
				// Closes once minutes and seconds both reach zero; the hours component is not
				// checked, so a start of 3601 closes after one tick, at 01:00:00, with an hour
				// still to go.
				if (timeLeft.Minutes == 0 && timeLeft.Seconds == 0)
				{
					ClosePopup();
				}
			}
			catch (Exception ex)
			{
				UtilityClasses.ModCommon.TraceLog("Error TourneyAddOnRebuyView-UpdateTime " + ex.Message);
			}
		}
		#region Buttons
		void OnBtnRebuy1(VisualElement sender, TouchCompletedEventArgs args)
		{
			try
			{
				PopupCommand?.Invoke(new String[] { "REBUYBREAK1" });
				ClosePopup();
			}
			catch (Exception ex)
			{
				UtilityClasses.ModCommon.TraceLog("Error TourneyAddOnRebuyView-OnBtnRebuy1 " + ex.Message);
			}
		}

		void OnBtnRebuy2(VisualElement sender, TouchCompletedEventArgs args)
		{
			try
			{
				PopupCommand?.Invoke(new String[] { "REBUYBREAK2" });
				ClosePopup();
			}
			catch (Exception ex)
			{
				UtilityClasses.ModCommon.TraceLog("Error TourneyAddOnRebuyView-OnBtnRebuy2 " + ex.Message);
			}
		}

		void OnBtnAddOn(VisualElement sender, TouchCompletedEventArgs args)
		{
			try
			{
				// Compares the player's chips with AddOnAmount as a number. For example, 50 chips
				// against "100" shows the toast and leaves the popup open. A non-numeric amount
				// throws and is logged.
				if (App.objMainUserViewModel.PlayerChip >= Convert.ToDouble(ObjTourneyRebuyData.AddOnAmount))
				{
					PopupCommand?.Invoke(new String[] { "ADDON" });
					ClosePopup();
				}
				else
				{
					UtilityClasses.CustomToast.ShortMessage("You do not have enough chips for ADD ON. Please click on Deposit to add funds for ADD ON");
				}
				
			}
			catch (Exception ex)
			{
				UtilityClasses.ModCommon.TraceLog("Error TourneyAddOnRebuyView-OnBtnAddOn " + ex.Message);
			}
		}

		void OnBtnDeposit(VisualElement sender, TouchCompletedEventArgs args)
		{
			try
			{
				// Deposit leaves the popup and the countdown running, so the player can come back
				// and try the add-on.
				PopupCommand?.Invoke(new String[] { "DEPOSIT" });
			}
			catch (Exception ex)
			{
				UtilityClasses.ModCommon.TraceLog("Error TourneyAddOnRebuyView-OnBtnDeposit " + ex.Message);
			}
		}

		void OnBtnClosePopup(VisualElement sender, TouchCompletedEventArgs args)
		{
			try
			{
				ClosePopup();
			}
			catch (Exception ex)
			{
				UtilityClasses.ModCommon.TraceLog("Error TourneyAddOnRebuyView-OnBtnClosePopup " + ex.Message);
			}
		}
		#endregion
		public void ClosePopup()
		{
			try
			{
				// Marshalled because ClosePopup is called from UpdateTime on the timer thread as
				// well as from the button handlers.
				Device.BeginInvokeOnMainThread(() =>
				{
					try
					{
						IsVisible = false;
						if (_timer != null)
						{
							_timer.Stop();
						}
						// Dropping the reference makes the next LoadTourneyAddonRebuyInfo build a
						// new timer.
						_timer = null;
					}
					catch (Exception ex)
					{
						UtilityClasses.ModCommon.TraceLog("Error TourneyAddOnRebuyView-ClosePopup INNER " + ex.Message);
					}
				});
			}
			catch (Exception ex)
			{
				UtilityClasses.ModCommon.TraceLog("Error TourneyAddOnRebuyView-ClosePopup " + ex.Message);
			}
		}
	}
}
