/*
 * Shows the winning-text colour list from a private profile view model. When a colour is tapped,
 * only that colour is ticked, it is stored on the view model and its BackColor is passed to
 * WinningColorCommand. The constructor sets the binding context before InitializeComponent and
 * then starts loading the list without awaiting it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Profile;

namespace WelmeRa.Views.Menu
{
    /// <summary>The colours of the winning text at the table, as the dealer's and player's chat pickers offer theirs.</summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WinningTextColorPicker : ContentView
    {
        public event WinningColorCommandDelegate WinningColorCommand;
        readonly ProfilePageViewModel vm = new ProfilePageViewModel();

        public WinningTextColorPicker()
        {
            BindingContext = vm;
            InitializeComponent();
            // Not awaited. The constructor returns before the list arrives, and ColorItemList has
            // no items until ShowWinningTextColorList completes.
            GetWTColorList();
        }

        /// <summary>Loads the colours with the stored one ticked.</summary>
        public async void GetWTColorList()
        {
            await vm.ShowWinningTextColorList();
            ColorItemList.FlowItemsSource = vm._ChooseWinningTextColor;
        }

        void ColorItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (!(e.Item is ProfilePageViewModel.AllSoundType tapped))
                    return;
                // The opacity is the tick: 1 on the tapped entry and 0 on every other, so only the
                // tapped colour shows its tick.
                foreach (var color in vm._ChooseWinningTextColor)
                    color.ImageOpacity2 = color == tapped ? 1 : 0;
                vm.SelectedWinningTextColor = tapped.BackColor;
                // With no subscriber the choice is still kept on the view model; the event only
                // passes the colour string on.
                WinningColorCommand?.Invoke(tapped.BackColor);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error WinningTextColorPicker-ColorItemTapped " + ex.Message);
            }
        }
    }
}
