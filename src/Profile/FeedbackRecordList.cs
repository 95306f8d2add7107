/*
 * Shows a popup page listing feedback records loaded through the profile view model, and opens a
 * detail popup for a tapped record. The constructor binds the view model, builds the XAML, then
 * starts the load without awaiting it. Taps pass through a flag that ignores repeats while a
 * detail popup is being pushed.
 */
#pragma warning disable 1591

using System;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelmeRa.Views.Profile
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FeedbackRecordList : global::Rg.Plugins.Popup.Pages.PopupPage
	{
		private WelmeRa.Models.FeedBackData _FeedBackData;
		private bool IsClicked;
		private WelmeRa.ViewModels.Profile.ProfilePageViewModel vm = new WelmeRa.ViewModels.Profile.ProfilePageViewModel();

		public FeedbackRecordList ()
		{
			BindingContext = vm;
			InitializeComponent();
			// The constructor returns before the data arrives, so the list stays empty until the
			// load ends and stays empty if it yields null.
			GetFeedBackList();
		}

		public async void GetFeedBackList()
		{
			try
			{
				_FeedBackData = await vm.BindFeedBackList();
				if (_FeedBackData != null)
				{
					FeedBackListView.ItemsSource = _FeedBackData.ObjFeedBackList;
				}
			}
			catch (Exception)
			{
			}
		}

		private void OnItemTapFeedBack(object sender, ItemTappedEventArgs g)
		{
			try
			{
				if (g.Item == null)
				{
					return;
				}
				OnFeedbackTap(g.Item);
			}
			catch (Exception)
			{
			}
		}

		public async void OnFeedbackTap(object TempObj)
		{
			try
			{
				if (!IsClicked)
				{
					// A second tap during the push animation is ignored; the flag is cleared only
					// after the push completes.
					IsClicked = true;
					await PopupNavigation.Instance.PushAsync(new DetailedFeedbackMessage(TempObj), true);
					IsClicked = false;
				}
			}
			catch (Exception)
			{
			}
		}

		private void OnBtnClosePopup(object sender, EventArgs args)
		{
			try
			{
				if (PopupNavigation.Instance.PopupStack.Count > 0)
				{
					// This pop is not awaited.
					PopupNavigation.Instance.PopAsync(true);
				}
			}
			catch (Exception)
			{
			}
		}

		protected override bool OnBackButtonPressed()
		{
			// False leaves the back press unhandled here.
			return false;
		}
	}
}

#pragma warning restore 1591
