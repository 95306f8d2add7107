/*
 * Constructs the lobby page from its compiled XAML, and keeps a room list that starts empty, not
 * null.
 */
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using WelmeRa.Application;
using WelmeRa.Extensions;
using WelmeRa.Models.Enums;
using WelmeRa.Models.Other;
using WelmeRa.Models.ServerData;
using WelmeRa.Models.SocketData;
using WelmeRa.Network;
using WelmeRa.Network.Requests.Auth;
using WelmeRa.Network.Requests.Lobby;
using WelmeRa.Network.Requests.Social;
using WelmeRa.Network.Requests.Visit;
using WelmeRa.Popups;
using WelmeRa.Views.Anonymous;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CacheManager = WelmeRa.Application.CacheManager;
using GameCloseEvent = WelmeRa.Models.ServerData.GameCloseEvent;

namespace WelmeRa.Views.Lobby
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewGameLobby : ContentPage, IDisposable
    {
        /// <summary>
        /// Reading this before anything is added finds zero entries rather than a null reference.
        /// </summary>
        List<_RoomData> roomList = new List<_RoomData>();

        public NewGameLobby()
        {
            // Builds the XAML-defined elements and fills their named fields; those fields stay
            // null until this call runs.
            InitializeComponent();
        }
    }
}
