using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using WelmeRa.CocossharpGameTable.Backend;
using WelmeRa.Views.Homepage;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class PlayerHandHistory : PopupPage, IDisposable
    {
        
    }
}
