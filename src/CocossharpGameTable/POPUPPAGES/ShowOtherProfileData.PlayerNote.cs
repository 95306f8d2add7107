/*
 * Builds an image-only item template and loads the saved note for the shown user into the view
 * model. GetPlayerCodeData looks up vm.lblUserId in the shared
 * SettingsImplementationChanges.ObjPlayerNote dictionary. If a note is found, it copies the note's
 * colour, mute flag and tag text and sets IsExists to true; otherwise it resets those fields to
 * defaults.
 */
using Plugin.Multilingual;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Rg.Plugins.Popup.Services;
using DLToolkit.Forms.Controls;
using WelmeRa.NativeControls;
using SkiaSharp.Views.Forms;
using System.Threading.Tasks;
using WelmeRa.UtilityClasses;
using Plugin.Settings;
using TouchEffect;
using WelmeRa.Views.GameTables.SubViews;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using WelmeRa.Models;
using Xamarin.Essentials;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class ShowOtherProfileData : Rg.Plugins.Popup.Pages.PopupPage
    {
        private static DataTemplate CreateItemTemplate()
        {
            // Each item is one 50-unit-high grid holding an image whose Source binds to the item's
            // Value property, so bound items need a Value member.
            return new DataTemplate(() =>
            {
                var itemGrid = new Grid();
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
                var itemImage = new Image { Margin = new Thickness(5) };
                Grid.SetRow(itemImage, 0);
                Grid.SetColumn(itemImage, 0);
                itemImage.SetBinding(Image.SourceProperty, "Value");
                itemGrid.Children.Add(itemImage);
                return itemGrid;
            });
        }

        public async Task GetPlayerCodeData()
        {
            try
            {
                if (SettingsImplementationChanges.ObjPlayerNote.ContainsKey(vm.lblUserId))
                {
                    IsExists = true;
                    PlayerNoteDetails objNoteDetails = SettingsImplementationChanges.ObjPlayerNote[vm.lblUserId];
                    vm.NoteColorCode = objNoteDetails.PlayerColorCode;
                    // An empty colour code means no colour was chosen, and it becomes Transparent
                    // instead of being parsed as hex.
                    if (vm.NoteColorCode != "")
                    {
                        vm.PlayerCodeColor = (System.Drawing.Color)Color.FromHex(vm.NoteColorCode);
                    }
                    else
                    {
                        vm.PlayerCodeColor = (System.Drawing.Color)Color.Transparent;
                    }
                    // The chained assignment puts the same stored flag into the checkbox and the
                    // view model, so both start out matching.
                    vm.IsPlayerMute = this.chkMutePlayer.IsChecked = objNoteDetails.IsMutePlayer;
                    if (objNoteDetails.PlayerTagText != "")
                    {
                        vm.TagText = objNoteDetails.PlayerTagText;
                    }
                    else
                    {
                        vm.TagText = "";
                    }
                }
                else
                {
                    // Without a stored note the colour, tag and mute fields are cleared to
                    // defaults, and IsExists false records that this user has no entry.
                    IsExists = false;
                    vm.NoteColorCode = "";
                    vm.PlayerCodeColor = (System.Drawing.Color)Color.Transparent;
                    vm.TagText = "";
                    vm.IsPlayerMute = false;
                }

            }
            catch (Exception ex)
            {
                // Errors are only traced, so the task still completes and any fields set before
                // the failure keep their values.
                ModCommon.TraceLog("Error ShowOtherProfileData GetPlayerCodeData " + ex.Message + ex.StackTrace);
            }
        }
    }
}
