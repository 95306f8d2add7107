/*
 * Shows a popup for the chat display settings: dealer, player and winning-text colors, font size,
 * and an emoticon toggle. Each time it appears, it copies the stored values from
 * SettingsImplementationChanges into a ProfilePageViewModel that serves as the binding context.
 * The picker handlers open one slide-out panel at a time. Edits stay in the view model until
 * SaveChatSetting writes them back, which happens on save and on reset. Cancel, close and back pop
 * the popup without saving.
 */
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;
using Plugin.Multilingual;
using System.Resources;
using Plugin.Share;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Profile;

namespace WelmeRa.Views.Profile
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ChatSettingPopup : PopupPage
	{
		/// <summary>
		/// Cleared in OnDisappearing.
		/// </summary>
		public bool IsPageOpen;
		/// <summary>
		/// Holds the edits while the popup is open and is the target of the XAML bindings.
		/// </summary>
		ProfilePageViewModel vm = new ProfilePageViewModel();
		public ChatSettingPopup()
		{
			// Set before InitializeComponent so the elements built from XAML bind to vm as soon as
			// they are created.
			BindingContext = vm;
			InitializeComponent();
		}
		protected override void OnAppearing()
		{
			base.OnAppearing();

			// The stored values overwrite the view model on every appearance, so unsaved edits
			// from an earlier showing do not survive.
			vm.SelectedDealerColor = SettingsImplementationChanges.DColor;
            vm.SelectedPlayerColor = SettingsImplementationChanges.PColor;
            vm.SelectedWinningTextColor = SettingsImplementationChanges.WColor;
			vm.SelectedFontColor = SettingsImplementationChanges.FColor;
			vm.ChatFontSizeText = SettingsImplementationChanges.ChatFontSizeText;
			vm.ChatFontSize = SettingsImplementationChanges.ChatFontSize;
			vm.DisableEmo = SettingsImplementationChanges.DisableEmoticons;

			// Every panel starts closed.
			ColorPickerSlide1.IsVisible = false;
            ColorPickerSlide2.IsVisible = false;
            ColorPickerSlide3.IsVisible = false;
            FontSizeSLide.IsVisible = false;

            try
            {
                // OnDisableEmo reads Check.Opacity to decide the next state, so this opacity pair
                // must match the stored flag.
                if (vm.DisableEmo)
                {
                    Check.Opacity = 1;
                    Uncheck.Opacity = 0;
                }
                else
                {
                    Check.Opacity = 0;
                    Uncheck.Opacity = 1;
                }
				FontSizeSLide.FontSizeViewLoad(vm.ChatFontSizeText);
			}
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error ChatSettingPopup-OnAppearing " + Ex.Message);
            }
		}
        /// <summary>
        /// Toggles the dealer color panel; opening it closes the other three so only one panel
        /// shows at a time.
        /// </summary>
        private void OnDealerChatPicker(object sender, System.EventArgs args)
        {
			try
			{
                if (ColorPickerSlide1.IsVisible)
                {
                    ColorPickerSlide1.IsVisible = false;
                }
                else
                {
                    ColorPickerSlide1.IsVisible = true;
                    ColorPickerSlide1.DealerColorCommand += LoadColorSlide1;
                    ColorPickerSlide2.IsVisible = false;
                    ColorPickerSlide3.IsVisible = false;
                    FontSizeSLide.IsVisible = false;
                }
            }
            catch(Exception Ex)
            {
				ModCommon.TraceLog("Error ChatSettingPopup-OnDealerChatPicker " + Ex.Message);
			}            
        }
        /// <summary>
        /// Same toggle pattern for the player color panel.
        /// </summary>
        private void OnPlayerChatPicker(object sender, System.EventArgs args)
        {
			try
			{
				if (ColorPickerSlide2.IsVisible)
				{
					ColorPickerSlide2.IsVisible = false;
				}
				else
				{
					ColorPickerSlide2.IsVisible = true;
					ColorPickerSlide2.PlayerColorCommand += LoadColorSlide2;
					ColorPickerSlide1.IsVisible = false;
					ColorPickerSlide3.IsVisible = false;
					FontSizeSLide.IsVisible = false;
				}
			}
			catch (Exception Ex)
			{
				ModCommon.TraceLog("Error ChatSettingPopup-OnPlayerChatPicker " + Ex.Message);
			}
			
		}
		/// <summary>
		/// Same toggle pattern for the winning-text color panel.
		/// </summary>
		private void OnWinningTextPicker(object sender, System.EventArgs args)
		{
			try
			{
				if (ColorPickerSlide3.IsVisible)
				{
					ColorPickerSlide3.IsVisible = false;
				}
				else
				{
					ColorPickerSlide3.IsVisible = true;
					ColorPickerSlide3.WinningColorCommand += LoadColorSlide3;
					ColorPickerSlide1.IsVisible = false;
					ColorPickerSlide2.IsVisible = false;
					FontSizeSLide.IsVisible = false;
				}
			}
			catch (Exception Ex)
			{
				ModCommon.TraceLog("Error ChatSettingPopup-OnWinningTextPicker " + Ex.Message);
			}
		}
		/// <summary>
		/// Toggles the font size panel; no command is subscribed here, unlike the color panels.
		/// </summary>
		private void OnFontSizePicker(object sender, System.EventArgs args)
		{
			try
			{
				if (FontSizeSLide.IsVisible)
				{
					FontSizeSLide.IsVisible = false;
				}
				else
				{
					FontSizeSLide.IsVisible = true;
					ColorPickerSlide1.IsVisible = false;
					ColorPickerSlide2.IsVisible = false;
					ColorPickerSlide3.IsVisible = false;
				}
			}
			catch (Exception Ex)
			{
				ModCommon.TraceLog("Error ChatSettingPopup-OnFontSizePicker " + Ex.Message);
			}
		}
		/// <summary>
		/// Maps a size name to its point value: "Small" gives "12", "Medium" gives "15", "Large"
		/// gives "18". Any other string leaves the view model unchanged but still closes the panel.
		/// Because the parameter is dynamic, a non-string argument makes the comparison throw at
		/// runtime, which is caught and logged.
		/// </summary>
		private void FontSizeCommand(dynamic ObjParameter)
		{
			try
			{
				if (ObjParameter == "Small")
				{
					vm.ChatFontSize = "12";
					vm.ChatFontSizeText = "Small";
				}
				else if (ObjParameter == "Medium")
				{
					vm.ChatFontSize = "15";
					vm.ChatFontSizeText = "Medium";
				}
				else if (ObjParameter == "Large")
				{
					vm.ChatFontSize = "18";
					vm.ChatFontSizeText = "Large";
				}
				HideRakeSlide();
			}
			catch (Exception Ex)
			{
				ModCommon.TraceLog("Error ChatSettingPopup FontSizeCommand " + Ex.Message + Ex.StackTrace);
			}
		}
		/// <summary>
		/// Hides only the font size panel.
		/// </summary>
		private void HideRakeSlide()
		{
			FontSizeSLide.IsVisible = false;
		}
		/// <summary>
		/// An opacity of 0 means unchecked, so the toggle checks it; any other opacity is treated
		/// as checked and is cleared.
		/// </summary>
		private void OnDisableEmo(object sender, System.EventArgs args)
        {
			try
			{
				if (Check.Opacity == 0)
				{
					Check.Opacity = 1;
					Uncheck.Opacity = 0;
					vm.DisableEmo = true;
				}
				else
				{
					Uncheck.Opacity = 1;
					Check.Opacity = 0;
					vm.DisableEmo = false;
				}
			}
			catch (Exception Ex)
			{
				ModCommon.TraceLog("Error ChatSettingPopup OnDisableEmo " + Ex.Message + Ex.StackTrace);
			}
		}
		/// <summary>
		/// Writes the view model's colors, font size text and value, and emoticon flag to the
		/// stored settings.
		/// </summary>
		public void SaveChatSetting()
		{
			try
			{
				SettingsImplementationChanges.DColor = vm.SelectedDealerColor;
				SettingsImplementationChanges.PColor = vm.SelectedPlayerColor;
				SettingsImplementationChanges.WColor = vm.SelectedWinningTextColor;
				SettingsImplementationChanges.ChatFontSizeText = vm.ChatFontSizeText;
				SettingsImplementationChanges.DisableEmoticons = vm.DisableEmo;
				SettingsImplementationChanges.ChatFontSize = vm.ChatFontSize;
			}
			catch (Exception Ex)
			{
				ModCommon.TraceLog("Error ChatSettingPopup SaveChatSetting " + Ex.Message + Ex.StackTrace);
			}
		}
		/// <summary>
		/// Closes every panel at once.
		/// </summary>
		private void HideAllSlides(object sender, System.EventArgs args)
		{
			try
			{
				ColorPickerSlide1.IsVisible = false;
				ColorPickerSlide2.IsVisible = false;
				ColorPickerSlide3.IsVisible = false;
				FontSizeSLide.IsVisible = false;
			}
			catch (Exception Ex)
			{
				ModCommon.TraceLog("Error ChatSettingPopup HideAllSlides " + Ex.Message + Ex.StackTrace);
			}
		}
		/// <summary>
		/// Pops the top popup only when the stack is non-empty; nothing is saved, so edits are
		/// discarded.
		/// </summary>
		private void CancelHandle_TouchCompleted(Xamarin.Forms.VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
		{
			if (PopupNavigation.Instance.PopupStack.Count > 0)
			{
				PopupNavigation.Instance.PopAsync(true);
			}
		}
		/// <summary>
		/// Saves before closing so the stored settings are updated by the time the popup is gone.
		/// </summary>
		private void Handle_TouchCompleted(Xamarin.Forms.VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
		{
			try
			{
				SaveChatSetting();
				CustomToast.ShortMessage("Chat settings saved successfully!!!");
				if (PopupNavigation.Instance.PopupStack.Count > 0)
				{
					PopupNavigation.Instance.PopAsync(true);
				}
			}
			catch(Exception Ex)
			{
				ModCommon.TraceLog("Error ChatSettingPopup Handle_TouchCompleted " + Ex.Message + Ex.StackTrace);
			}
		}
		private void OnBtnClosePopup(object sender, System.EventArgs args)
		{
			if (PopupNavigation.Instance.PopupStack.Count > 0)
			{
				PopupNavigation.Instance.PopAsync(true);
			}
		}
		/// <summary>
		/// Each default color is written to both the stored setting and the view model, and the
		/// matching panel's list method is then called. Font size returns to "Small"/"12", and
		/// emoticons are re-enabled only if they are currently disabled. SaveChatSetting then
		/// persists everything, so a reset takes effect without pressing save.
		/// </summary>
		private void ResetSetting(object sender, System.EventArgs args)
        {
			try
			{
				SettingsImplementationChanges.DColor = vm.SelectedDealerColor = "#00ffff";
				ColorPickerSlide1.GetDColorList();
				SettingsImplementationChanges.PColor = vm.SelectedPlayerColor = "#FFFFFF";
				ColorPickerSlide2.GetPColorList();
				SettingsImplementationChanges.WColor = vm.SelectedWinningTextColor = "#FFFFFF";
				ColorPickerSlide3.GetWTColorList();
				vm.ChatFontSizeText = "Small";
				vm.ChatFontSize = "12";
				if (Check.Opacity == 1)
				{
					Check.Opacity = 0;
					Uncheck.Opacity = 1;
					vm.DisableEmo = false;
				}
				// Refreshes the font size panel to show the reset size.
				FontSizeSLide.FontSizeViewLoad(vm.ChatFontSizeText);
				SaveChatSetting();
				CustomToast.ShortMessage("Chat settings Reset successfully!!!");
			}
			catch (Exception Ex)
			{
				ModCommon.TraceLog("Error ChatSettingPopup ResetSetting " + Ex.Message + Ex.StackTrace);
			}
		}
		/// <summary>
		/// Clears IsPageOpen however the popup was closed.
		/// </summary>
		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			IsPageOpen = false;
			
		}
		/// <summary>
		/// Returning false leaves the back press unhandled, so the default back behavior runs
		/// without saving.
		/// </summary>
		protected override bool OnBackButtonPressed()
		{
			return false;
		}
	}    
}
