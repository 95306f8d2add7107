using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayerHandHistory : PopupPage, IDisposable
    {
    }
}
