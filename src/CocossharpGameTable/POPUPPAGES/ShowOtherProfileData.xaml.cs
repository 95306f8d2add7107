/*
 * Shows a popup with another player's profile at the game table. From it the user can pick one of
 * six note colours, enter a short tag, mute the player, report abuse or send an emoji. OnAppearing
 * copies the public fields that the opener filled into the view model, restores the saved tick
 * mark and avatar, and starts loading profile data in the background. The close button calls
 * OnSaveColorCode, which writes or removes this player's entry in the shared
 * SettingsImplementationChanges.ObjPlayerNote dictionary, then serializes it and broadcasts the
 * seat, colour and user ID. Tapping an emoji instead raises PopupCommand and closes without
 * saving.
 */
using DLToolkit.Forms.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using WelmeRa.UtilityClasses;
using WelmeRa.Models;
using Xamarin.Essentials;
using WelmeRa.ViewModels.GameTables;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShowOtherProfileData : Rg.Plugins.Popup.Pages.PopupPage, IDisposable
    {
        /// <summary>
        /// PopupClose is raised on both the close-button path and the emoji path. PopupCommand is
        /// raised only when an emoji is tapped.
        /// </summary>
        public event PopupCloseDelegate PopupClose;
        public event PopupCommandDelegate PopupCommand;
        /// <summary>
        /// Serves as the BindingContext. Its six note-colour strings are the palette that every
        /// colour comparison in this page matches against.
        /// </summary>
        private GameTablePopupViewModel vm = new GameTablePopupViewModel();

        /// <summary>
        /// Sent as the second element of the emoji command array, after conversion with
        /// Convert.ToString.
        /// </summary>
        public dynamic objEmoji;
        public dynamic PlayerName;
        public dynamic PlayerID;
        public dynamic SeatNo;
        public string ProfileURL;
        public bool IsPageOpen;
        private ProfileDataOnTable ObjProfileData;
        private PlayerNoteDetails ObjPlayerDetails;
        /// <summary>
        /// When true, OnSaveColorCode writes the entry even if colour and tag are empty and the
        /// player is not muted.
        /// </summary>
        private bool IsExists;
        private bool disposed;
        /// <summary>
        /// Wraps IntPtr.Zero with ownsHandle false, and is released in Dispose(bool).
        /// </summary>
        SafeHandle handle = new SafeFileHandle(IntPtr.Zero, false);

        public ShowOtherProfileData()
        {
            try
            {
                // The comparisons in GetPlayerAvatar and SetSavedValues are exact string matches.
                // A stored code spelled "#FF84FF" therefore matches none of these and shows as
                // AvatarBlack.
                vm.FNoteColor = "#ff84ff"; vm.SNoteColor = "#83d7c0"; vm.TNoteColor = "#00abe1";
                vm.FourNoteColor = "#f3595b"; vm.FifthNoteColor = "#ffc875"; vm.SixNoteColor = "#37c766"; vm.TagText = "";
                // BindingContext is set before InitializeComponent so the XAML bindings resolve
                // against vm. The emoji list gets a ToList copy of the sprite collection and is
                // scrolled to index 0 without animation.
                BindingContext = vm; InitializeComponent(); EmojiItemList.FlowItemsSource = AnimationCLS.objEmojiSpriteBtn.ToList(); EmojiItemList.FlowScrollTo(0, ScrollToPosition.End, false);
            }
            catch (Exception ex) { ModCommon.TraceLog("Error  ShowEmojiPopup ShowEmojiPopup " + ex.Message + ex.StackTrace); }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // A fresh object is created on each appearance because OnDisappearing sets it to
                // null, and OnSaveColorCode writes into it.
                ObjPlayerDetails = new PlayerNoteDetails();
                // Colour and tag are cleared so values from a previously shown player do not carry
                // over before GetPlayerCodeData runs.
                vm.lblUserName = PlayerName; vm.lblUserId = PlayerID; vm.PlayerImageURL = ProfileURL; vm.NoteColorCode = ""; vm.TagText = "";
                // SetSavedValues and GetPlayerAvatar read vm.NoteColorCode, so they must follow
                // GetPlayerCodeData. GetProfileData is async void and not awaited, so the page
                // shows before the profile data arrives.
                GetPlayerCodeData(); SetSavedValues(); GetPlayerAvatar(); GetProfileData();
            }
            catch (Exception ex) { ModCommon.TraceLog("Error ShowOtherProfileData OnAppearing " + ex.Message + ex.StackTrace); }
        }
        public void OnSaveColorCode()
        {
            try
            {
                // An entry is saved when any value is set or IsExists is true. Otherwise an
                // existing entry is removed. For example, with colour "", tag "", not muted and an
                // entry present, the player's note is deleted.
                if (vm.NoteColorCode != "" || vm.TagText != "" || IsExists || vm.IsPlayerMute)
                {
                    ObjPlayerDetails.PlayerColorCode = vm.NoteColorCode;
                    ObjPlayerDetails.PlayerTagText = vm.TagText;
                    ObjPlayerDetails.IsMutePlayer = vm.IsPlayerMute;

                    // Keyed by vm.lblUserId. Updating an existing key instead of calling Add
                    // avoids the duplicate-key exception from Dictionary.Add.
                    if (SettingsImplementationChanges.ObjPlayerNote.ContainsKey(vm.lblUserId))
                    {
                        SettingsImplementationChanges.ObjPlayerNote[vm.lblUserId] = ObjPlayerDetails;
                    }
                    else
                    {
                        SettingsImplementationChanges.ObjPlayerNote.Add(vm.lblUserId, ObjPlayerDetails);
                    }
                    ListConvertToJson();
                    vm.PlayerCodeColor = Color.FromHex(vm.NoteColorCode);
                    vm.TagText = vm.TagText;
                }
                else if (SettingsImplementationChanges.ObjPlayerNote.ContainsKey(vm.lblUserId))
                {
                    SettingsImplementationChanges.ObjPlayerNote.Remove(vm.lblUserId);
                    // After removal the broadcast still carries vm.NoteColorCode, which is "" on
                    // this branch, so listeners receive an empty colour for the seat.
                    ListConvertToJson();
                }
            }
            catch (Exception ex) { ModCommon.TraceLog("Error ShowOtherProfileData OnSaveColorCode " + ex.Message + ex.StackTrace); }
        }
        /// <summary>
        /// Maps the current note colour to the avatar background image, using the same
        /// colour-to-image pairs as SetColors. An empty or unrecognised code gives AvatarBlack.
        /// </summary>
        public void GetPlayerAvatar()
        {
            try
            {
                if (vm.NoteColorCode != "")
                {
                    if (vm.NoteColorCode == vm.FNoteColor)
                    {
                        BG_PlayerAvatar.Source = "AvatarPurple";
                    }
                    else if (vm.NoteColorCode == vm.SNoteColor)
                    {
                        BG_PlayerAvatar.Source = "AvatarSeaGreen";
                    }
                    else if (vm.NoteColorCode == vm.TNoteColor)
                    {
                        BG_PlayerAvatar.Source = "AvatarBlue";
                    }
                    else if (vm.NoteColorCode == vm.FourNoteColor)
                    {
                        BG_PlayerAvatar.Source = "AvatarRed";
                    }
                    else if (vm.NoteColorCode == vm.FifthNoteColor)
                    {
                        BG_PlayerAvatar.Source = "AvatarYellow";
                    }
                    else if (vm.NoteColorCode == vm.SixNoteColor)
                    {
                        BG_PlayerAvatar.Source = "AvatarGreen";
                    }
                    else
                    {
                        BG_PlayerAvatar.Source = "AvatarBlack";
                    }
                }
                else
                {
                    BG_PlayerAvatar.Source = "AvatarBlack";
                }
            }
            catch (Exception ex) { ModCommon.TraceLog("Error ShowOtherProfileData-GetPlayerAvatar " + ex.Message);  }
        }
        /// <summary>
        /// Caps the note text at 30 characters. Trimming ColorNote.Text raises TextChanged again
        /// with 30 characters, which then passes. For example, typing a 31st character cuts the
        /// text back to its first 30.
        /// </summary>
        private void ClubNotice_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (e.NewTextValue != null)
                {
                    if (e.NewTextValue.Length > 30)
                    {
                        ColorNote.Text = ColorNote.Text.Remove(30);
                    }
                }
            }
            catch (Exception ex) { ModCommon.TraceLog("Error ShowOtherProfileData-ClubNotice_TextChanged " + ex.Message); }
        }
        /// <summary>
        /// Checkbox events are told apart by the name string. Only "MutePlayer" changes state here.
        /// </summary>
        private void CSTCheckBox_OnCheckedChanged(string arg1, bool arg2)
        {
            try
            {
                if (arg1 == "MutePlayer")
                {
                    vm.IsPlayerMute = arg2;
                }
            }
            catch (Exception ex) { ModCommon.TraceLog("Error ShowOtherProfileData CSTCheckBox_OnCheckedChanged " + ex.Message + ex.StackTrace); }
        }
        /// <summary>
        /// Pushes the complaint popup on top of this one, passing the player's name and ID.
        /// </summary>
        public async void OnReportAbuse(object sender, EventArgs args)
        {
            try
            {
                await PopupNavigation.Instance.PushAsync(new OtherUserComplaintData(vm.lblUserName, vm.lblUserId));
            }
            catch (Exception ex) { ModCommon.TraceLog("Error ShowOtherProfileData OnReportAbuse " + ex.Message + ex.StackTrace); }
        }
        /// <summary>
        /// Any exception is discarded, and ObjProfileData keeps its previous value.
        /// </summary>
        public async void GetProfileData()
        {
            try
            {
                ObjProfileData = await vm.GetProfileDataOnTable(vm.lblUserId);
            }
            catch { }
        }
        private void Handle_EmojiItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // The item is dynamic, so the Key member read below is resolved at run time. An
                // item without Key throws, and the exception is logged by the catch.
                dynamic SelectedEmoji = e.Item;
                if (PopupCommand != null)
                {
                    // Layout is command tag, emoji sender, selected emoji key.
                    string[] strArray = new string[] { "EMOJI", Convert.ToString(objEmoji), Convert.ToString(SelectedEmoji.Key) };
                    PopupCommand(strArray);
                }
                PopupClose?.Invoke();
                // Pops only when a popup is on the stack. PopAsync is not awaited.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync();
                }
            }
            catch (Exception ex) { ModCommon.TraceLog("Error ShowEmojiPopup Handle_EmojiItemTapped " + ex.Message + ex.StackTrace); }
        }
        private void OnBtnClosePopup(object sender, System.EventArgs args)
        {
            try
            {
                // Order is save, notify listeners, then pop, so the note is stored before the page
                // goes away.
                OnSaveColorCode(); PopupClose?.Invoke(); if (PopupNavigation.Instance.PopupStack.Count > 0) { PopupNavigation.Instance.PopAsync(true); }
                
            }
            catch (Exception ex) { ModCommon.TraceLog("Error ShowEmojiPopup OnBtnClosePopup " + ex.Message + ex.StackTrace); }
        }
        /// <summary>
        /// Each of the six tap handlers passes a fixed name that SetColors maps to one tick mark
        /// and palette colour.
        /// </summary>
        private void FirstTap(object sender, EventArgs args)
        {
            SetColors("FirstColor");
        }
        private void SecondTap(object sender, EventArgs args)
        {
            SetColors("SecondColor");
        }
        private void ThirdTap(object sender, EventArgs args)
        {
            SetColors("ThirdColor");
        }
        private void FourthTap(object sender, EventArgs args)
        {
            SetColors("FourthColor");
        }
        private void FifthTap(object sender, EventArgs args)
        {
            SetColors("FifthColor");
        }
        private void SixthTap(object sender, EventArgs args)
        {
            SetColors("SixthColor");
        }

        /// <summary>
        /// Toggles the tapped tick and clears the other five, so at most one is visible. Tapping
        /// the selected colour again clears the choice to "" and shows AvatarBlack. For example,
        /// with Tick1 shown, tapping SecondColor sets Tick2 to 1, the avatar to AvatarSeaGreen, the
        /// code to SNoteColor, and Tick1 to 0.
        /// </summary>
        private void SetColors(string StrName)
        {
            try
            {
                if (StrName == "FirstColor")
                {
                    Tick1.Opacity = Tick1.Opacity == 0 ? 1 : 0;
                    BG_PlayerAvatar.Source = Tick1.Opacity == 0 ? "AvatarBlack" : "AvatarPurple";
                    vm.NoteColorCode = Tick1.Opacity == 1 ? vm.FNoteColor : "";
                    Tick2.Opacity = 0; Tick3.Opacity = 0; Tick4.Opacity = 0; Tick5.Opacity = 0; Tick6.Opacity = 0;
                }
                else if (StrName == "SecondColor")
                {
                    Tick2.Opacity = Tick2.Opacity == 0 ? 1 : 0;
                    BG_PlayerAvatar.Source = Tick2.Opacity == 0 ? "AvatarBlack" : "AvatarSeaGreen";
                    vm.NoteColorCode = Tick2.Opacity == 1 ? vm.SNoteColor : "";
                    Tick1.Opacity = 0; Tick3.Opacity = 0; Tick4.Opacity = 0; Tick5.Opacity = 0; Tick6.Opacity = 0;
                }
                else if (StrName == "ThirdColor")
                {
                    Tick3.Opacity = Tick3.Opacity == 0 ? 1 : 0;
                    BG_PlayerAvatar.Source = Tick3.Opacity == 0 ? "AvatarBlack" : "AvatarBlue";
                    vm.NoteColorCode = Tick3.Opacity == 1 ? vm.TNoteColor : "";
                    Tick1.Opacity = 0; Tick2.Opacity = 0; Tick4.Opacity = 0; Tick5.Opacity = 0; Tick6.Opacity = 0;
                }
                else if (StrName == "FourthColor")
                {
                    Tick4.Opacity = Tick4.Opacity == 0 ? 1 : 0;
                    BG_PlayerAvatar.Source = Tick4.Opacity == 0 ? "AvatarBlack" : "AvatarRed";
                    vm.NoteColorCode = Tick4.Opacity == 1 ? vm.FourNoteColor : "";
                    Tick1.Opacity = 0; Tick2.Opacity = 0; Tick3.Opacity = 0; Tick5.Opacity = 0; Tick6.Opacity = 0;
                }
                else if (StrName == "FifthColor")
                {
                    Tick5.Opacity = Tick5.Opacity == 0 ? 1 : 0;
                    BG_PlayerAvatar.Source = Tick5.Opacity == 0 ? "AvatarBlack" : "AvatarYellow";
                    vm.NoteColorCode = Tick5.Opacity == 1 ? vm.FifthNoteColor : "";
                    Tick1.Opacity = 0; Tick2.Opacity = 0; Tick3.Opacity = 0; Tick4.Opacity = 0; Tick6.Opacity = 0;
                }
                else if (StrName == "SixthColor")
                {
                    Tick6.Opacity = Tick6.Opacity == 0 ? 1 : 0;
                    BG_PlayerAvatar.Source = Tick6.Opacity == 0 ? "AvatarBlack" : "AvatarGreen";
                    vm.NoteColorCode = Tick6.Opacity == 1 ? vm.SixNoteColor : "";
                    Tick1.Opacity = 0; Tick2.Opacity = 0; Tick3.Opacity = 0; Tick4.Opacity = 0; Tick5.Opacity = 0;
                }
            }
            catch (Exception ex) { ModCommon.TraceLog("Error GameTable-SetColors " + ex.Message); }
        }
        /// <summary>
        /// Hides every tick first, then shows only the one whose palette colour equals
        /// vm.NoteColorCode. An empty or unrecognised code leaves all six hidden.
        /// </summary>
        private void SetSavedValues()
        {
            try
            {
                Tick1.Opacity = 0; Tick2.Opacity = 0; Tick3.Opacity = 0; Tick4.Opacity = 0; Tick5.Opacity = 0; Tick6.Opacity = 0;
                if (vm.NoteColorCode != "")
                {
                    if (vm.NoteColorCode == vm.FNoteColor)
                    {
                        Tick1.Opacity = 1;
                    }
                    else if (vm.NoteColorCode == vm.SNoteColor)
                    {
                        Tick2.Opacity = 1;
                    }
                    else if (vm.NoteColorCode == vm.TNoteColor)
                    {
                        Tick3.Opacity = 1;
                    }
                    else if (vm.NoteColorCode == vm.FourNoteColor)
                    {
                        Tick4.Opacity = 1;
                    }
                    else if (vm.NoteColorCode == vm.FifthNoteColor)
                    {
                        Tick5.Opacity = 1;
                    }
                    else if (vm.NoteColorCode == vm.SixNoteColor)
                    {
                        Tick6.Opacity = 1;
                    }
                }
            }
            catch (Exception ex) { ModCommon.TraceLog("Error PlayerColorNotePopup-SetSavedValues " + ex.Message); }
        }
        public void ListConvertToJson()
        {
            try
            {
                // Serializes the whole dictionary, not only this player, into the settings string.
                SettingsImplementationChanges.PlayerNoteData = Newtonsoft.Json.JsonConvert.SerializeObject(SettingsImplementationChanges.ObjPlayerNote);
                // SeatNo is dynamic. If it was never set, ToString throws after the JSON has been
                // stored, and the message below is not sent.
                string[] strArray = new string[] { SeatNo.ToString(), vm.NoteColorCode, vm.lblUserId.ToString() };
                // Subscribers must register with sender type App, argument type string[] and
                // message "SetPlayerNoteColor" to receive [seat, colour, userId].
                MessagingCenter.Send<App, string[]>((App)Application.Current, "SetPlayerNoteColor", strArray);
            }
            catch (Exception ex) { ModCommon.TraceLog("Error PlayerColorNotePopup-ListConvertToJson " + ex.Message); }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Resets the career figures so the next opening does not show stale statistics before
            // new data loads.
            IsPageOpen = false; vm.Career_VIPI = 0; vm.Career_TotalHands = "0"; vm.Career_TotalGames = "0";
            ObjPlayerDetails = null;
        }
        /// <summary>
        /// Returns false, so the press is not marked as handled. OnSaveColorCode is called only
        /// from OnBtnClosePopup in this code.
        /// </summary>
        protected override bool OnBackButtonPressed() { return false; }
        /// <summary>
        /// Routes finalization through the public Dispose, which also suppresses further
        /// finalization.
        /// </summary>
        ~ShowOtherProfileData()
        {
            Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag turns repeated calls into no-ops, so the handle is released at most
        /// once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed) { return; }

            if (disposing) { handle.Dispose(); }

            disposed = true;
        }
    }
}
