/*
 * Shows dealer colors loaded by its own profile view model in a flow list. On a tap, it marks the
 * tapped item as the only selected one and raises DealerColorCommand with its back color. The
 * constructor binds the view model, builds the XAML, then starts the load. Tap handlers catch
 * exceptions and send their messages to the trace log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.ViewModels.Profile;
using WelmeRa.UtilityClasses;

namespace WelmeRa.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DealerColorPicker : ContentView
    {
        public event DealerColorCommandDelegate DealerColorCommand;
        ProfilePageViewModel vm = new ProfilePageViewModel();

        public DealerColorPicker()
        {
            BindingContext = vm;
            InitializeComponent();
            // GetDColorList is async void, so the constructor returns before the list is filled;
            // ColorItemList gets its items only after the await.
            GetDColorList();
        }

        public async void GetDColorList()
        {
            await vm.ShowDealerColorList();
            ColorItemList.FlowItemsSource = vm._ChooseDealerColor;
        }

        void ColorItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (e.Item == null)
                    return;
                ColorTapped(e.Item);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error theme-ItemTapped " + ex.Message);
            }
        }

        void ColorTapped(dynamic ObjTemp)
        {
            try
            {
                // Resetting every item first leaves at most the tapped item at 1, so
                // selectedColors[0] is its color.
                foreach (var dealerColor in vm._ChooseDealerColor)
                {
                    dealerColor.ImageOpacity2 = 0;
                }

                ObjTemp.ImageOpacity2 = 1;

                List<string> selectedIds = vm._ChooseDealerColor.Where(x => x.ImageOpacity2 == 1).Select(x => x.SoundID).ToList();

                var selectedColors = vm._ChooseDealerColor.Where(x => x.ImageOpacity2 == 1).Select(x => x.BackColor).ToList();
                if (selectedIds.Count > 0)
                {
                    vm.SelectedDealerColor = selectedColors[0];
                    DealerColorCommand?.Invoke(vm.SelectedDealerColor);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-BankListItemTapped " + ex.Message);
            }
        }
    }
}
