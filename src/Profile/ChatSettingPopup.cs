using WelmeRa.Views.ActionButton;
using WelmeRa.Views.Menu;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelmeRa.Views.Profile
{
    /// <summary>The named elements that InitializeComponent (ChatSettingPopup.xaml.g.cs) builds, and the colour pickers' handlers.</summary>
    public partial class ChatSettingPopup
    {
        private Label lblchatheader, lblDealerchat, lblPlayerchat, lblWinText, lblfontsize, lblDisableEmo;
        private Image ImgClosePopup, Uncheck, Check, ImgFooterBG;
        private global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView DealerChatPicker, PlayerChatPicker, WinningTextPicker, FontSizePicker;
        private DealerColorPicker ColorPickerSlide1;
        private PlayerColorPicker ColorPickerSlide2;
        private WinningTextColorPicker ColorPickerSlide3;
        private FontSizeSlide FontSizeSLide;
        private SubmitImage LblBack, lblSaveButton;

        /// <summary>The runtime loader XamlG makes, for a previewer that supplies this page's XAML.</summary>
        private void __InitComponentRuntime() => this.LoadFromXaml(typeof(ChatSettingPopup));

        /// <summary>The picked colour becomes the dealer's chat colour and its picker closes.</summary>
        private void LoadColorSlide1(string Color)
        {
            vm.SelectedDealerColor = Color;
            ColorPickerSlide1.IsVisible = false;
        }

        private void LoadColorSlide2(string Color)
        {
            vm.SelectedPlayerColor = Color;
            ColorPickerSlide2.IsVisible = false;
        }

        private void LoadColorSlide3(string Color)
        {
            vm.SelectedWinningTextColor = Color;
            ColorPickerSlide3.IsVisible = false;
        }
    }
}
