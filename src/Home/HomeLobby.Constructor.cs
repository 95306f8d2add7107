/*
 * Constructs the home lobby page, whose XAML is compiled at build time and loaded on construction.
 */
using System;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelmeRa.Utils;
using WelmeRa.Views.Game;
using WelmeRa.Views.GlobalTournaments;

namespace WelmeRa.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeLobby : ContentPage, IDisposable
    {
        public HomeLobby()
        {
            // Named XAML elements stay null until this call builds the layout.
            InitializeComponent();
        }
    }
}
