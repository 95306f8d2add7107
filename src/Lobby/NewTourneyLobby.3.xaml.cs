using Plugin.Multilingual;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.Helpers;
using WelmeRa.LocalModel;
using WelmeRa.Models;
using WelmeRa.Resources;
using WelmeRa.ResponceModel;
using WelmeRa.Services;
using WelmeRa.CustomViews;
using WelmeRa.Views.Stores;
using WelmeRa.Common;
using WelmeRa.Constants;
using WelmeRa.CustomRenderer;
using Xamarin.RangeSlider.Forms;
using WelmeRa.Views.Backoouting;
using WelmeRa.Views.Game;
using Newtonsoft.Json;
using ScanbotSDK.Xamarin.Forms;
using WelmeRa.Enums;

namespace WelmeRa.Views.Lobby
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewTourneyLobby : ContentPage, IDisposable
    {

    }
}
