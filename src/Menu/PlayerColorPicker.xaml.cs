/*
 * Loads player colour choices into a flow list through a shared profile view model. When one is
 * tapped, it marks that colour as the only selection and raises PlayerColorCommand with the
 * colour's BackColor. The constructor sets the binding context, builds the layout, then starts
 * loading without awaiting.
 */
namespace WelmeRa.Views.Menu {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;


    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class PlayerColorPicker : global::Xamarin.Forms.ContentView {

        public event PlayerColorCommandDelegate PlayerColorCommand;

        ViewModels.Profile.ProfilePageViewModel vm = new ViewModels.Profile.ProfilePageViewModel();

        public PlayerColorPicker() {
            BindingContext = vm;
            InitializeComponent();
            GetPColorList();
        }
        public async void GetPColorList()
        {
            await vm.ShowPlayerColorList();
            // The item source is assigned only after ShowPlayerColorList completes, so the list
            // stays empty until loading finishes.
            ColorItemList.FlowItemsSource = vm._ChoosePlayerColor;
        }


        void ColorItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // Taps without an item are ignored.
                if (e.Item == null)
                {
                    return;
                }
                ColorTapped(e.Item);
            }
            catch (Exception ex)
            {
                UtilityClasses.ModCommon.TraceLog("Error PlayerColorPicker-ItemTapped " + ex.Message);
            }
        }

        /// <summary>
        /// ObjTemp is dynamic, so ImageOpacity2 is resolved at run time; an item without it throws
        /// and is logged below.
        /// </summary>
        void ColorTapped(dynamic ObjTemp)
        {
            try
            {
                // Resetting every opacity to 0 first leaves the tapped item as the only one at 1.
                foreach (var x in vm._ChoosePlayerColor)
                {
                    x.ImageOpacity2 = 0;
                }
                ObjTemp.ImageOpacity2 = 1;

                List<string> selectedIds = vm._ChoosePlayerColor.Where(x => x.ImageOpacity2 == 1).Select(x => x.SoundID).ToList();
                // Both queries filter the same items in the same order, so selectedColors[0]
                // belongs to the selected item.
                List<string> selectedColors = vm._ChoosePlayerColor.Where(x => x.ImageOpacity2 == 1).Select(x => x.BackColor).ToList();

                if (selectedIds.Count > 0)
                {
                    vm.SelectedThemeColor = selectedColors[0];
                    // Without a subscriber, the selection is stored but no event is raised.
                    if (PlayerColorCommand != null)
                    {
                        PlayerColorCommand(vm.SelectedThemeColor);
                    }
                }
            }
            catch (Exception ex)
            {
                UtilityClasses.ModCommon.TraceLog("Error PlayerColorPicker-BankListItemTapped " + ex.Message);
            }
        }

    }
}
