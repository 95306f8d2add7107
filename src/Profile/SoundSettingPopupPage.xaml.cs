/*
 * Runs a popup for sound settings: a list of sound types whose two-image toggles show each sound
 * as on or off, a mute-all toggle, a volume value, preview playback, and save and reset actions.
 * On appearing it loads the list from the view model and reads saved values from
 * SettingsImplementationChanges into the view model and the mute images. Taps only change image
 * opacities, on the items and on RB_MuteImage and RB_MuteImage1. Nothing is written back until the
 * save touch, which turns the opacities into view-model flags, copies them to
 * SettingsImplementationChanges and closes the popup.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using TouchEffect.EventArgs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static WelmeRa.ViewModels.Profile.ProfilePageViewModel;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.Profile;

namespace WelmeRa.Views.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SoundSettingPopupPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        public bool IsPageOpen;
        /// <summary>
        /// The page creates its own view model and binds to it, so the list, flags and volume here
        /// are separate from any other ProfilePageViewModel instance until SaveSoundSetting copies
        /// them out.
        /// </summary>
        ProfilePageViewModel vm = new ProfilePageViewModel();

        /// <summary>
        /// Holds the same sequence as vm.SoundList once GetSoundList has finished; until then it is
        /// null, and the handlers that query it fail into their catch blocks.
        /// </summary>
        IEnumerable<AllSoundType> allSoundType;

        /// <summary>
        /// Lock object that OnSoundClick holds while it plays a preview sound.
        /// </summary>
        object mulipleClick = new object();

        object SelectedSound;
        static int SliderCount = 0;
        public SoundSettingPopupPage()
        {
            // The binding context is set before InitializeComponent so the XAML bindings resolve
            // against this view model.
            this.BindingContext = vm;
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // GetSoundList is async void and is not awaited, so the saved values below are applied
            // before the list may have finished loading.
            GetSoundList();
            try
            {
                vm.lblVolume = SettingsImplementationChanges.MaxVolume;
                vm.IsMuteAll = SettingsImplementationChanges.IsMuteAll;
                // The mute images work as a pair: RB_MuteImage at opacity 1 means mute-all is
                // selected, and RB_MuteImage1 shows the other state.
                if (vm.IsMuteAll)
                {
                    RB_MuteImage.Opacity = 1;
                    RB_MuteImage1.Opacity = 0;
                }
                else
                {
                    RB_MuteImage.Opacity = 0;
                    RB_MuteImage1.Opacity = 1;
                }
            }
            catch (Exception opx)
            {
                ModCommon.TraceLog("Error SoundSettings-OnAppearing " + opx.Message);
            }
        }
        public async void GetSoundList()
        {
            try
            {
                await (vm.ShowSoundList());

                // The list control and allSoundType are given the same collection, so changes made
                // through either are seen by the save handler.
                SoundList.ItemsSource = vm.SoundList;
                allSoundType = vm.SoundList;

            }
            catch (Exception opx)
            {
                ModCommon.TraceLog("Error SoundSettings-GetSoundList " + opx.Message);
            }
        }

        void SoundItemTapped(System.Object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            try
            {
                // A null item is ignored, so nothing is toggled.
                if (e.Item == null)
                {
                    return;
                }
                BankListItemTapped(e.Item);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-BankItemTapped " + ex.Message);
            }
        }
        /// <summary>
        /// The argument is dynamic, so ImageOpacity1 and ImageOpacity2 are looked up at runtime; an
        /// item without them throws, and the exception is logged.
        /// </summary>
        public async void BankListItemTapped(dynamic ObjTemp)
        {
            try
            {
                // Swaps the two images of the tapped item; if neither opacity is 1, nothing
                // changes.
                if (ObjTemp.ImageOpacity2 == 1)
                {
                    ObjTemp.ImageOpacity2 = 0;
                    ObjTemp.ImageOpacity1 = 1;
                }
                else if (ObjTemp.ImageOpacity1 == 1)
                {
                    ObjTemp.ImageOpacity1 = 0;
                    ObjTemp.ImageOpacity2 = 1;
                }
                // Example: with mute-all on, every item has ImageOpacity2 1; tapping one swaps it
                // to ImageOpacity1, but the others still have ImageOpacity2 1, so the count is
                // above 0 and mute-all is switched off.
                if (allSoundType.Where(x => x.ImageOpacity2 == 1).Select(x => x.SoundID).ToList().Count > 0 && RB_MuteImage.Opacity == 1)
                {
                    RB_MuteImage.Opacity = 0;
                    RB_MuteImage1.Opacity = 1;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Cashier-BankListItemTapped " + ex.Message);
            }
        }
        /// <summary>
        /// Plays a preview of the sound bound to the tapped image without changing any setting.
        /// </summary>
        public void OnSoundClick(object sender, EventArgs args)
        {
            try
            {
                lock (mulipleClick)
                {
                    var image = sender as Image;
                    // The image's BindingContext is its list item; its SoundID is read dynamically
                    // and passed as the sound id.
                    var sound = image.BindingContext as dynamic;
                    var sound_id = sound.SoundID;
                    PlaySound(sound_id);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnSoundClick " + ex.Message);
            }
        }
        /// <summary>
        /// Turning mute-all on sets every item to its ImageOpacity2 image; turning it off only
        /// swaps the mute images and leaves the items as they are.
        /// </summary>
        public async void OnMuteClick(object sender, EventArgs args)
        {
            try
            {
                if (RB_MuteImage.Opacity == 0)
                {
                    RB_MuteImage.Opacity = 1;
                    RB_MuteImage1.Opacity = 0;

                    foreach (var command in vm.SoundList)
                    {
                        command.ImageOpacity1 = 0;
                        command.ImageOpacity2 = 1;
                    }
                }
                else
                {
                    RB_MuteImage.Opacity = 0;
                    RB_MuteImage1.Opacity = 1;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnMuteClick " + ex.Message);
            }
        }

        /// <summary>
        /// Any error from the playback call is logged, not thrown, so a failed preview does not
        /// affect the popup.
        /// </summary>
        public void PlaySound(string soundId)
        {
            try
            {
                AnimationCLS.PlayGameSoundEffect(soundId);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SoundSetting-PlaySound " + ex.Message);
            }
        }
        /// <summary>
        /// Copies every sound flag and the volume from the view model into
        /// SettingsImplementationChanges; exceptions are swallowed without logging.
        /// </summary>
        public void SaveSoundSetting()
        {
            try
            {
                SettingsImplementationChanges.IsTurnEnd = vm.IsTurnEnd;
                SettingsImplementationChanges.IsCardShuffle = vm.IsCardShuffle;
                SettingsImplementationChanges.IsYourTurn = vm.IsYourTurn;
                SettingsImplementationChanges.IsPlayerFold = vm.IsPlayerFold;
                SettingsImplementationChanges.IsPlayerBet = vm.IsPlayerBet;
                SettingsImplementationChanges.IsPlayerCheck = vm.IsPlayerCheck;
                SettingsImplementationChanges.IsPlayerAllIn = vm.IsPlayerAllIn;
                SettingsImplementationChanges.IsMuteAll = vm.IsMuteAll;
                SettingsImplementationChanges.IsPlayerRaise = vm.IsPlayerRaise;
                SettingsImplementationChanges.IsCardDeal = vm.IsCardDeal;
                SettingsImplementationChanges.IsChipMove = vm.IsChipMove;
                SettingsImplementationChanges.MaxVolume = vm.lblVolume;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Both close handlers pop the top popup only when the stack is not empty, and nothing is
        /// saved.
        /// </summary>
        private void CancelHandle_TouchCompleted(Xamarin.Forms.VisualElement sender, TouchCompletedEventArgs args)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                PopupNavigation.Instance.PopAsync(true);
            }
        }
        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                PopupNavigation.Instance.PopAsync(true);
            }
        }
        private void Handle_TouchCompleted(Xamarin.Forms.VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {
                // Collects the SoundID of every item showing its ImageOpacity2 image; the result
                // drives the per-sound flags below.
                var soundNames = allSoundType.Where(x => x.ImageOpacity2 == 1).Select(x => x.SoundID).ToList();

                // With mute-all selected, IsMuteAll and every per-sound flag are set true,
                // whatever the item images show.
                if (RB_MuteImage.Opacity == 1)
                {
                    vm.IsMuteAll = true;
                    vm.IsTurnEnd = true;
                    vm.IsYourTurn = true;
                    vm.IsPlayerFold = true;
                    vm.IsPlayerBet = true;
                    vm.IsPlayerCheck = true;
                    vm.IsPlayerAllIn = true;
                    vm.IsPlayerRaise = true;
                    vm.IsCardDeal = true;
                    vm.IsChipMove = true;
                    vm.IsCardShuffle = true;
                }
                else if (soundNames.Count >= 0 && RB_MuteImage.Opacity != 1)
                {
                    vm.IsMuteAll = false;
                    vm.IsTurnEnd = false;
                    vm.IsCardShuffle = false;
                    vm.IsYourTurn = false;
                    vm.IsPlayerFold = false;
                    vm.IsPlayerBet = false;
                    vm.IsPlayerCheck = false;
                    vm.IsPlayerAllIn = false;
                    vm.IsMuteAll = false;
                    vm.IsPlayerRaise = false;
                    vm.IsCardDeal = false;
                    vm.IsChipMove = false;
                    // Example: if only CHECK and BET are selected, IsPlayerCheck and IsPlayerBet
                    // end true and all other flags false; ids not listed in the switch change
                    // nothing.
                    foreach (var item in soundNames)
                    {
                        switch (item)
                        {
                            case "ENDTURN":
                                vm.IsTurnEnd = true;
                                break;
                            case "CARDSHUFF":
                                vm.IsCardShuffle = true;
                                break;
                            case "YOURTURN":
                                vm.IsYourTurn = true;
                                break;
                            case "POT":
                                vm.IsChipMove = true;
                                break;
                            case "DEALCARD":
                                vm.IsCardDeal = true;
                                break;
                            case "CHECK":
                                vm.IsPlayerCheck = true;
                                break;
                            case "BET":
                                vm.IsPlayerBet = true;
                                break;
                            case "RAISE":
                                vm.IsPlayerRaise = true;
                                break;
                            case "FOLD":
                                vm.IsPlayerFold = true;
                                break;
                            case "ALLIN":
                                vm.IsPlayerAllIn = true;
                                break;
                        }
                    }
                }
                // Save, confirmation toast and close happen in that order, and only if nothing
                // above threw.
                SaveSoundSetting();
                CustomToast.ShortMessage("Дууны тохиргоог амжилттай хадгаллаа!!!");
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync(true);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Handle_TouchCompleted " + ex.Message);
            }

        }

        /// <summary>
        /// Resets to volume "1" with mute-all selected and saves at once, while the other sound
        /// flags keep their current view-model values.
        /// </summary>
        public void OnReset(object sender, EventArgs args)
        {
            try
            {
                vm.lblVolume = "1";
                vm.IsMuteAll = true;
                RB_MuteImage.Opacity = 1;
                RB_MuteImage1.Opacity = 0;
                // The returned task is not awaited, so the ItemsSource assignment and save that
                // follow run without waiting for the reload to finish.
                vm.ShowSoundList();

                SoundList.ItemsSource = vm.SoundList;
                SaveSoundSetting();
                CustomToast.ShortMessage("Дууны тохиргоо амжилттай хийгдсэн!!!");
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error SoundSetting-OnReset " + e.Message);
            }
        }

        /// <summary>
        /// IsPageOpen is only cleared here; this file never sets it to true.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
        }
        /// <summary>
        /// Returning false leaves the back press to default handling instead of consuming it.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return false;
        }
    }
}
