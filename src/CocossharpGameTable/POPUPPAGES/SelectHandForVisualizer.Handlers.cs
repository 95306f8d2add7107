using System;
using System.Linq;
using Rg.Plugins.Popup.Services;
using SkiaSharp.Views.Forms;
using TouchEffect.EventArgs;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.GameTables;
using WelmeRa.Views.ActionButton;
using Xamarin.Forms;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    /// <summary>The named elements that InitializeComponent (SelectHandForVisualizer.cs) builds, and the filter's handlers.</summary>
    public partial class SelectHandForVisualizer
    {
        private Label lblFromDate, lblToDate, lblGameType;
        private SubmitImage btnSearch;
        private ListView HandDetailList;
        private Views.Menu.GameTypeList ObjGameTypeList;
        private XamForms.Controls.Calendar CalendarCtrl;
        private ActivityIndicator ActPageLoder;

        private readonly GameTablePopupViewModel vm = new GameTablePopupViewModel();
        /// <summary>The calendar is open for the end of the range, not its start.</summary>
        private bool isPickingEndDate;

        /// <summary>Every 300 ms while the popup is open: the loader blinks while a search runs.</summary>
        private bool FlashIndicator()
        {
            ActPageLoder.Opacity = vm.IsShowLoader && ActPageLoder.Opacity == 1 ? 0.4 : 1;
            return PopupNavigation.Instance.PopupStack.Contains(this);
        }

        /// <summary>A hand's row takes all it shows from its bindings.</summary>
        private void Cell_OnAppearing(object sender, EventArgs e)
        {
        }

        private void OnBtnClosePopup(object sender, EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                PopupNavigation.Instance.PopAsync(true);
        }

        private void OnShowCalendar(object sender, EventArgs e) => ShowCalendar(false, vm.FromDate);

        private void OnShowCalendarForEndDate(object sender, EventArgs e) => ShowCalendar(true, vm.ToDate);

        /// <summary>The calendar opens on the month of the date it changes, over the game types.</summary>
        private void ShowCalendar(bool endDate, DateTime date)
        {
            isPickingEndDate = endDate;
            CalendarCtrl.StartDate = date;
            ObjGameTypeList.IsVisible = false;
            CalendarCtrl.IsVisible = true;
        }

        private void StartDate_DateClicked(object sender, XamForms.Controls.DateTimeEventArgs e)
        {
            if (isPickingEndDate)
                vm.ToDate = e.DateTime;
            else
                vm.FromDate = e.DateTime;
            CalendarCtrl.IsVisible = false;
        }

        private void OnShowGameTypeList(object sender, EventArgs e)
        {
            CalendarCtrl.IsVisible = false;
            ObjGameTypeList.IsVisible = !ObjGameTypeList.IsVisible;
        }

        private void ObjGameTypeList_OnSelectGameType(string GameName, string GameID)
        {
            vm.SelectedGameName = GameName;
            vm.SelectedGameId = GameID;
            ObjGameTypeList.IsVisible = false;
        }

        private void OnWonHandsTap(object sender, EventArgs e) => vm.HandType = "WON";

        private void OnLostHandsTap(object sender, EventArgs e) => vm.HandType = "LOST";

        private void OnAllHandsTap(object sender, EventArgs e) => vm.HandType = "ALL";

        /// <summary>Lists the hands the filter picks; the filter waits while the site answers.</summary>
        private async void OnSearch_TouchCompleted(VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {
                vm.EnableVisualizerFilters = false;
                vm.IsShowLoader = true;
                CalendarCtrl.IsVisible = false;
                ObjGameTypeList.IsVisible = false;
                HandDetailList.ItemsSource = await vm.GetHandHistoryData();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SelectHandForVisualizer-OnSearch_TouchCompleted " + ex.Message);
            }
            finally
            {
                vm.IsShowLoader = false;
                vm.EnableVisualizerFilters = true;
            }
        }

        /// <summary>The replayer that a chosen hand goes to is not part of the app: the row is only deselected.</summary>
        private void Handle_ItemTapped(object sender, ItemTappedEventArgs e) => HandDetailList.SelectedItem = null;

        // The row's canvases lie under its card frames and take their look from the MyHandPotBg style: nothing of
        // the hand is painted on them.
        private void OnCanvasView1PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
        }

        private void OnCanvasView2PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
        }

        private void OnCanvasView3PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
        }

        private void OnCanvasView4PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
        }
    }
}
