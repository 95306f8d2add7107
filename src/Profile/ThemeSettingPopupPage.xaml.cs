/*
 * Lets the user pick a table, face-card and back-card theme in a popup and apply it. One
 * ProfilePageViewModel instance is the shared state: OnAppearing fills the three lists from it,
 * and each tap highlights one item and stores that item's name as the view model's selection.
 * Saving copies the three selections into SettingsImplementationChanges, calls
 * ModCommon.SetFaceCard and sends "ChangeTableTheme" through MessagingCenter. The reset handlers
 * write fixed default names, save, and rebind the refreshed lists.
 */
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using static WelmeRa.ViewModels.Profile.ProfilePageViewModel;
using TouchEffect;
using TouchEffect.EventArgs;
using Xamarin.Essentials;
using WelmeRa.ViewModels.Profile;
using WelmeRa.UtilityClasses;
using Plugin.Multilingual;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net.Http.Headers;

namespace WelmeRa.Views.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ThemeSettingPopupPage : PopupPage
    {
        public bool IsPageOpen = false;
        /// <summary>
        /// One view model per page instance; every loader, tap handler and save reads or writes its
        /// lists and Selected* values, so they must stay on this same object.
        /// </summary>
        ProfilePageViewModel vm = new ProfilePageViewModel();
        public ThemeSettingPopupPage()
        {
            // The binding context is set before InitializeComponent, so bindings declared in the
            // XAML resolve against vm as the page is built.
            BindingContext = vm;
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The three loaders are async void and are not awaited, so all three start here and
            // can finish in any order; each catches and logs its own failure without stopping the
            // others.
            GetTableList();
            GetFaceCardList();
            GetBackCardList();
        }
        public async void GetBackCardList()
        {
            try
            {
                // The list must be fetched before it is assigned, because the FlowListView gets
                // the collection reference itself rather than a binding that would pick up later
                // replacement.
                await vm.ShowBackCardList();
                BackCardItemList.FlowItemsSource = vm.BackCardList;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SoundSettings-GetBackCardList " + ex.Message);
            }
        }


        public async void GetFaceCardList()
        {
            try
            {
                await vm.ShowFaceCardList();
                FaceCardItemList.FlowItemsSource = vm.CardList;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SoundSettings-GetFaceCardList " + ex.Message);
            }
        }

        public async void GetTableList()
        {
            try
            {
                await vm.ShowTableList();
                TableItemList.FlowItemsSource = vm.TableList;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SoundSettings-GetTableList " + ex.Message);
            }
        }
        /// <summary>
        /// Ignores a null item, which a tap event can carry, and passes the tapped object on to the
        /// table selection logic.
        /// </summary>
        void ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (e.Item == null)
                    return;
                TableItemTapped(e.Item);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error theme-ItemTapped " + ex.Message);
            }
        }
        void FaceCardTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (e.Item == null)
                    return;
                FaceItemTapped(e.Item);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error theme-ItemTapped " + ex.Message);
            }
        }
        void BackCardTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (e.Item == null)
                    return;
                BackItemTapped(e.Item);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error theme-ItemTapped " + ex.Message);
            }
        }
        /// <summary>
        /// Works like the face-card and table handlers: every item in the list is dimmed first, and
        /// only then is the tapped one raised to opacity 1, so exactly one item stays highlighted.
        /// </summary>
        private void BackItemTapped(object ObjTemp)
        {
            try
            {


                foreach (var item in vm.BackCardList)
                {
                    item.ImageOpacity2 = 0;
                }
                // The tapped item is read through dynamic, so ImageOpacity2 and BackCardName are
                // resolved at run time; if the object lacks either member, the binder exception
                // lands in the catch below after the list has already been dimmed.
                dynamic _objSelected = ObjTemp;
                _objSelected.ImageOpacity2 = 1;
                vm.SelectedBackCard = _objSelected.BackCardName;

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-BankListItemTapped " + ex.Message);
            }
        }
        private void FaceItemTapped(object ObjTemp)
        {
            try
            {

                foreach (var item in vm.CardList)
                {
                    item.ImageOpacity2 = 0;
                }
                dynamic _objSelected = ObjTemp;
                _objSelected.ImageOpacity2 = 1;
                vm.SelectedFaceCard = _objSelected.CardName;

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Theme-FaceItemTapped " + ex.Message);
            }
        }
        private void TableItemTapped(object ObjTemp)
        {
            try
            {

                foreach (var item in vm.TableList)
                {
                    item.ImageOpacity2 = 0;
                }
                dynamic _objSelected = ObjTemp;
                _objSelected.ImageOpacity2 = 1;
                vm.SelectedTable = _objSelected.TableName;

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Theme setting-TableItemTapped " + ex.Message);
            }
        }
        private void CancelHandle_TouchCompleted(VisualElement sender, TouchCompletedEventArgs args)
        {
            ClosePopup();
        }
        void Handle_TouchCompleted(VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {
                // SaveThemeSetting catches its own exceptions, so the toast and the close below
                // run whether or not the save succeeded.
                SaveThemeSetting();
                CustomToast.ShortMessage("Загварын тохиргоог амжилттай хадгаллаа!!!");
                ClosePopup();

            }
            catch (Exception ex)
            {

                ModCommon.TraceLog("Error Theme-Handle_TouchCompleted " + ex.Message);
            }

        }
        /// <summary>
        /// Writes all three current view-model selections at once, so a call from any single reset
        /// also persists any untapped-but-pending choices for the other two categories.
        /// </summary>
        public void SaveThemeSetting()
        {
            try
            {
                SettingsImplementationChanges.TABLENAME = vm.SelectedTable;
                SettingsImplementationChanges.CARDDECK = vm.SelectedFaceCard;
                SettingsImplementationChanges.BACKCARDNAME = vm.SelectedBackCard;
                // Runs after the three setting values are assigned, so SetFaceCard and the
                // "ChangeTableTheme" subscribers see the new values.
                ModCommon.SetFaceCard();
                MessagingCenter.Send((App)Application.Current, "ChangeTableTheme");

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Theme-SaveThemeSetting " + ex.Message);
            }

        }
        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            ClosePopup();
        }
        public void ClosePopup()
        {
            try
            {
                // Pops only when the popup stack is non-empty; PopAsync is not awaited, so the
                // method returns before the close animation ends.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync(animate: true);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Theme-ClosePopup " + ex.Message);
            }
        }

        public async void OnTableResetClick(object sender, EventArgs args)
        {
            try
            {
                // The chained assignment sets the stored setting and the view-model selection to
                // the same default, so the SaveThemeSetting call that follows writes it back
                // unchanged.
                vm.SelectedTable = SettingsImplementationChanges.TABLENAME = "GameTable1";
                SaveThemeSetting();
                // The list is fetched again and reassigned so the view reflects the reset; the
                // other two lists are left as they are.
                await vm.ShowTableList();
                TableItemList.FlowItemsSource = vm.TableList;
                CustomToast.ShortMessage("Хүснэгтийн тохиргоог амжилттай сэргээлээ!!!");

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Theme-OnTableResetClick " + ex.Message);
            }
        }
        public async void OnFaceCardResetClick(object sender, EventArgs args)
        {
            try
            {
                vm.SelectedFaceCard = SettingsImplementationChanges.CARDDECK = "facecards1";
                SaveThemeSetting();
                await vm.ShowFaceCardList();
                FaceCardItemList.FlowItemsSource = vm.CardList;
                CustomToast.ShortMessage("Facecard settings Reset successfully!!!");

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Theme-OnFaceCardResetClick " + ex.Message);
            }
        }
        public async void OnBackCardResetClick(object sender, EventArgs args)
        {
            try
            {
                vm.SelectedBackCard = SettingsImplementationChanges.BACKCARDNAME = "backcard1";
                SaveThemeSetting();
                await vm.ShowBackCardList();
                BackCardItemList.FlowItemsSource = vm.BackCardList;
                CustomToast.ShortMessage("Backcard settings Reset successfully!!!");

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Theme-OnBackCardResetClick " + ex.Message);
            }
        }
        /// <summary>
        /// Adapts the event-handler signature to the parameterless OnResetClick, which returns
        /// immediately while its awaits continue.
        /// </summary>
        public void OnResetTapClick(object sender, EventArgs args)
        {
            OnResetClick();
        }
        public async void OnResetClick()
        {
            try
            {
                // Resets all three categories before the single save, so one MessagingCenter
                // message carries the complete default theme.
                vm.SelectedTable = SettingsImplementationChanges.TABLENAME = "GameTable1";
                vm.SelectedFaceCard = SettingsImplementationChanges.CARDDECK = "facecards1";
                vm.SelectedBackCard = SettingsImplementationChanges.BACKCARDNAME = "backcard1";
                SaveThemeSetting();
                // The lists are reloaded one after another, each awaited before its FlowListView
                // is rebound.
                await vm.ShowBackCardList();
                BackCardItemList.FlowItemsSource = vm.BackCardList;
                await vm.ShowFaceCardList();
                FaceCardItemList.FlowItemsSource = vm.CardList;
                await vm.ShowTableList();
                TableItemList.FlowItemsSource = vm.TableList;
                CustomToast.ShortMessage("Theme settings Reset successfully!!!");


            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error theme-OnResetClick " + ex.Message);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Cleared each time the popup leaves the screen; nothing in this class sets it back to
            // true.
            IsPageOpen = false;
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning false leaves the hardware back press unhandled here, so the default back
            // handling proceeds.
            return false;
        }

    }
}
