/*
 * A popup that tells the user either that a new version exists or that the service is under
 * maintenance, chosen by the string passed to the constructor. On Android the update button opens
 * the package download link in a browser, logs out, unsubscribes messages, then closes the app and
 * the socket; on iOS it only opens the store link. The maintenance button logs out and closes the
 * app without opening anything. Download progress handlers drive the progress bar and percentage
 * label and re-enable the update image through ShowActivityIndicator.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using TouchEffect.EventArgs;
using WelmeRa.Models;
using WelmeRa.UtilityClasses;

namespace WelmeRa.Views.CommanPages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class UpdateAppVersion : PopupPage
	{
		/// <summary>
		/// Fetched only on non-iOS platforms and stays null on iOS, as does the FromCall value.
		/// </summary>
		IDownloader downloader;
		string FromCall = "";
		bool IsDownloadComplete;
		int Percentage;

		public UpdateAppVersion(string CallFrom)
		{
			if (Device.RuntimePlatform != "iOS")
			{
				downloader = DependencyService.Get<IDownloader>();
				FromCall = CallFrom;
			}
			InitializeComponent();
			// Only "UPDATE" and "MAINTANANCE" change the layout; any other value leaves the XAML
			// defaults. On iOS the update image appears only when ModCommon.IsIOSApproved is true,
			// and the progress bar and percentage are not shown.
			if (CallFrom == "UPDATE")
			{
				if (Device.RuntimePlatform != "iOS")
				{
					lblMessage.Text = "WelmeRa has a new version,Please update it!";
					ImgUpdate.IsVisible = true;
					DownloadProgressBar.IsVisible = true;
					lblPercentage.IsVisible = true;
				}
				else if (ModCommon.IsIOSApproved)
				{
					lblMessage.Text = "WelmeRa has a new version,Please update it!";
					ImgUpdate.IsVisible = true;
				}
			} 
			else if (CallFrom == "MAINTANANCE")
			{
				lblMessage.Text = "WelmeRa is under maintanance!";
				ImgMaintanance.IsVisible = true;

			}
		}

		void OnBtnUpdatePopup(VisualElement sender, TouchCompletedEventArgs args)
		{
			try
			{
				ShowActivityIndicator(true);
				// Disabled to block repeat taps; it is re-enabled only by
				// ShowActivityIndicator(false).
				ImgUpdate.IsEnabled = false;
				if (Device.RuntimePlatform == Device.Android)
				{
					openURL(new Uri(ModCommon.UpdateURL + "/WelmeRa.apk").ToString());
					// Logout or unsubscribe failures are logged and swallowed so the app still
					// goes on to close.
					try
					{
						App.objMainUserViewModel.SendLogout();
						ModCommon.UnsubscribeMessage();
					}
					catch (Exception ssocketEx)
					{
						ModCommon.TraceLog(string.Format("ERROR UpdateAppVersion OnBtnYes MESSAGE : {0} ,STACK TRACE : {1}", ssocketEx.Message, ssocketEx.StackTrace));
					}
					Device.BeginInvokeOnMainThread(() =>
					{
						DependencyService.Get<ICloseApplication>()?.closeApplication();
					});
					App.objMainUserViewModel.CloseSocketConnection();
				}
				else if (Device.RuntimePlatform == Device.iOS)
				{
					openURL(new Uri(ModCommon.IOSDownloadLink).ToString());
				}
			}
			catch (Exception ex)
			{
				ModCommon.TraceLog("Error AppUpdate_OnBtnUpdatePopup" + ex.Message);
			}
		}

		async void OnBtnMaintanance(VisualElement sender, TouchCompletedEventArgs args)
		{
			try
			{
				try
				{
					await App.objMainUserViewModel.SendLogout();
					ModCommon.UnsubscribeMessage();

				}
				catch (Exception ssocketEx)
				{
					ModCommon.TraceLog(string.Format("ERROR UpdateAppVersion OnBtnYes MESSAGE : {0} ,STACK TRACE : {1}", ssocketEx.Message, ssocketEx.StackTrace));
				}
				Device.BeginInvokeOnMainThread(() =>
				{
					DependencyService.Get<ICloseApplication>()?.closeApplication();
				});
				App.objMainUserViewModel.CloseSocketConnection();

			}

			catch (Exception ex)
			{
				ModCommon.TraceLog("Error AppUpdate_OnBtnUpdatePopup" + ex.Message);
			}
		}

		void OnBtnCanclePopup(VisualElement sender, TouchCompletedEventArgs args)
		{
			try
			{
				// Popping is skipped when the popup stack is empty.
				if (PopupNavigation.Instance.PopupStack.Count > 0)
				{
					PopupNavigation.Instance.PopAsync(true);
				}
			}
			catch (Exception ex)
			{
				ModCommon.TraceLog("Error AppUpdate_OnBtnCanclePopup" + ex.Message);
			}
		}

		async void openURL(string url)
		{
			try
			{
				await Browser.OpenAsync(url, BrowserLaunchMode.SystemPreferred);
			}
			catch (Exception)
			{
				//Handle device not supporting browser
			}
		}

		/// <summary>
		/// Returning true consumes the back press so the popup cannot be dismissed that way.
		/// </summary>
		protected override bool OnBackButtonPressed()
		{
			//Prevent popup from closing on back press
			return true;
		}
		private void OnFileDownloaded(object sender, DownloadEventArgs e)
		{
				ShowActivityIndicator(false);

		}

		private void OnProgressValueChanged(object sender, ProgressEventArgs e)
		{
			try
			{
				DownloadProgressBar.Progress = e.ProgressP;
				// A fraction of 0.456 becomes 45.6, which Convert.ToInt32 rounds to 46. A value of
				// 1.02 gives 102, which hides the update image, marks the download complete and is
				// clamped to show "100 %".
				Percentage = Convert.ToInt32(e.ProgressP * (100));
				if (Percentage >= 100)
				{
					ImgUpdate.IsVisible = false;
					IsDownloadComplete = true;
					Percentage = 100;
				}
				lblPercentage.Text = Percentage.ToString() + " " + "%";
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Only false changes anything, by re-enabling the update image; true does nothing.
		/// </summary>
		public void ShowActivityIndicator(bool IsShow)
		{
			try
			{
				if (!IsShow)
				{
					ImgUpdate.IsEnabled = true;
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
