/*
 * Opens the tapped tournament lobby when a lobby list row is tapped, and points the advertising
 * banner view at a server page chosen by the user's play-money flag. The banner address carries
 * the user's email and skin ID, encrypted together into a single sid query value. Both methods
 * catch every exception and write it to the trace log, so nothing escapes to the UI.
 */
using Newtonsoft.Json.Linq;
using Plugin.Multilingual;
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.UtilityClasses;
using WelmeRa.Views.IPhone;
using WelmeRa.Views.Menu;
using Plugin.SimpleAudioPlayer;
using System.Reflection;
using Plugin.Toast;
using Xamarin.Forms.Platform;
using Plugin.Settings;
using System.Timers;
using Microsoft.CSharp.RuntimeBinder;
using Binding = Microsoft.CSharp.RuntimeBinder.Binder;
using System.ComponentModel;
using DLToolkit.Forms.Controls;
using BoxView = Xamarin.Forms.BoxView;
using Label = Xamarin.Forms.Label;
using Entry = Xamarin.Forms.Entry;
using ListView = Xamarin.Forms.ListView;
using Grid = Xamarin.Forms.Grid;
using Button = Xamarin.Forms.Button;
using StackLayout = Xamarin.Forms.StackLayout;
using Editor = Xamarin.Forms.Editor;
using ScrollView = Xamarin.Forms.ScrollView;
using Rg.Plugins.Popup.Services;
using Color = Xamarin.Forms.Color;
using Application = Xamarin.Forms.Application;
using Point = Xamarin.Forms.Point;
using Picker = Xamarin.Forms.Picker;
using Plugin.Share;

namespace WelmeRa.Views.Home
{
    public partial class HomeLobby : ContentPage
    {
        #region Private Declaration

        public async void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // A tap that carries no item does nothing.
                if (e.Item != null)
                {
                    // Typing the item as dynamic makes the call to OpenTourneyLobby bind at run
                    // time against the item's actual type, so a binding failure becomes an
                    // exception caught below.
                    dynamic itemtapped = e.Item;
                    this.OpenTourneyLobby(itemtapped);
                }
            }
            catch (Exception SelectLobbyAction)
            {
                WelmeRa.UtilityClasses.ModCommon.TraceLog("Error HomeLobby-Handle_ItemTapped " + SelectLobbyAction.Message);
            }
        }

        public async void SetLeaderBoardPage()
        {
            try
            {
                Encryption objEncrypt = new Encryption();
                var msg = "name=" + App.objMainUserViewModel.UserEmail + "&id=" + App.objMainUserViewModel.SkinID.ToString();
                var sid = objEncrypt.Encrypt(msg);
                // The platform-named banner page is picked by the play-money flag, not by the
                // device the app runs on.
                if (ModCommon.IsPlayMoneyUser)
                {
                    CV_AdvertiseBanner.Source = ModCommon.BaseURL + "/APP/mobile/topbanner-ios.asp?sid=" + sid;
                }
                else
                {
                    CV_AdvertiseBanner.Source = ModCommon.BaseURL + "/APP/mobile/topbanner-android.asp?sid=" + sid;
                }
            }
            catch (Exception ex)
            {
                WelmeRa.UtilityClasses.ModCommon.TraceLog("Error HomePage SetLeaderBoardPage " + ex.Message);
            }
        }
        #endregion

    }
}
