using System;
using System.IO;
using System.Linq;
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

        /// <summary>Prepare changes the server's data before the app starts; showLangPopup is the player's stored choice ("NO": no language page).</summary>
        public AppHarness(Action<Data> prepare = null, string showLangPopup = "NO")
        {
            Server = new Server(Path.Combine(AppContext.BaseDirectory, "data.json"));
            prepare?.Invoke(Server.Data);
            Server.Start();
            ModCommon.IP_ADDRESS = "127.0.0.1";
            ModCommon.PORT = Server.LobbyPort;
            ModCommon.BaseURL = "http://127.0.0.1:" + Server.WebPort;
            // A phone starts the app in a fresh process: no player's state from an earlier test.
            ModCommon.IsPlayMoneyUser = false;
            ModCommon.IsGameTableOpen = false;
            ModCommon.ActiveGameList.Clear();
            Plugin.Settings.CrossSettings.Current.Clear();
            SettingsImplementationChanges.ShowLangPopup = showLangPopup;
            Phone = global::Phone.Phone.Start();
        }

        public void Login(string email, string password)
        {
            Assert.True(Phone.WaitFor("#EntryEmail"), Phone.Screen());
            Phone.Type("EntryEmail", email);
            Phone.Type("EntryPassword", password);
            Phone.Tap("BtnLogin");
        }

        /// <summary>Taps the element once the screen shows it enabled, as a finger waits for it.</summary>
        public void Tap(string name, int index = 0)
        {
            Assert.True(Phone.WaitFor(_ =>
            {
                try
                {
                    return !(Phone.Find(name, index) is Xamarin.Forms.VisualElement v) || v.IsEnabled;
                }
                catch (InvalidOperationException)
                {
                    return false;
                }
            }), name + " is not on the screen:\n" + Phone.Screen());
            Phone.Tap(name, index);
        }

        /// <summary>Logs the real-money player in and waits for the lobby.</summary>
        public void LoginBold()
        {
            Login("bold@welmera.test", "Bold#2024");
            CloseNotifications();
        }

        /// <summary>A real-money player's lobby opens under the notifications popup: it is closed.</summary>
        public void CloseNotifications()
        {
            Assert.True(Phone.WaitFor("== NotificationBaners"), Phone.Screen());
            Tap("ImgClosePopup");
            Assert.True(Phone.WaitFor("== MainTabPage"), Phone.Screen());
        }

        public void Dispose()
        {
            Phone.Ui.Invoke(() =>
            {
                ModCommon.CreditInfoTimer?.Stop();
                ModCommon.UnsubscribeMessage();
                Views.Lobby.MainTabPage.UnsubscribeLobby();
                foreach (var table in App.gameTabesContentPage.Children.OfType<Views.GameTables.GameTable>())
                    table.Dispose();
                App.objMainUserViewModel.CloseSocketConnection();
            });
            Phone.Dispose();
            Server.Dispose();
        }
    }
}
