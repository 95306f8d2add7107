using System;
using System.IO;
using GameServer;
using WelmeRa;
using WelmeRa.UtilityClasses;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelmeRa.Tests
{
    /// <summary>A GameServer on free loopback ports and the app started on the Phone, pointed at it.</summary>
    public sealed class AppHarness : IDisposable
    {
        public Server Server { get; }
        public Phone.Phone Phone { get; }

        public AppHarness()
        {
            Server = new Server(Path.Combine(AppContext.BaseDirectory, "data.json")).Start();
            ModCommon.IP_ADDRESS = "127.0.0.1";
            ModCommon.PORT = Server.LobbyPort;
            ModCommon.BaseURL = "http://127.0.0.1:" + Server.WebPort;
            Phone = global::Phone.Phone.Start();
        }

        public void Login(string email, string password)
        {
            Phone.Type("EntryEmail", email);
            Phone.Type("EntryPassword", password);
            Phone.Tap("BtnLogin");
        }

        public void Dispose()
        {
            Phone.Ui.Invoke(() =>
            {
                ModCommon.CreditInfoTimer?.Stop();
                App.objMainUserViewModel.CloseSocketConnection();
            });
            Phone.Dispose();
            Server.Dispose();
        }
    }
}
