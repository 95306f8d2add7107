/*
 * A popup chat for one table: incoming messages are appended to an observable list shown by a
 * ListView, each stamped with the local time and the sender's name and sized from the chat font
 * setting when it arrives. The entry and Send button write a CHAT command straight to the table's
 * socket client; sending does not add the message to the list here. The close image removes the
 * popup, and IsPageOpen is cleared when it disappears.
 */
using System;
using System.Collections.ObjectModel;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using WelmeRa.CustomCells;
using WelmeRa.UtilityClasses;
using WelmeRa.ViewModels.GameTables;

namespace WelmeRa.Views.GameTables.SubViews
{
    /// <summary>The table's chat: the messages said at the table, in the player's chat font size, and a line to say one.</summary>
    public class GameChatBox : PopupPage
    {
        /// <summary>
        /// Cleared on disappearing; nothing in this class sets it to true, so the code that pushes
        /// the popup marks it open.
        /// </summary>
        public bool IsPageOpen;
        public ObservableCollection<ChatMessage> Messages { get; } = new ObservableCollection<ChatMessage>();
        private readonly GameTablesViewModel table;
        private readonly Entry line = new Entry { StyleId = "ChatEntry", Placeholder = "Say something" };

        public class ChatMessage
        {
            public string Text { get; set; }
            public double ChatFontSize { get; set; }
            public string TimeNPlayerName { get; set; }
        }

        public GameChatBox(GameTablesViewModel table)
        {
            this.table = table;
            var send = new Button { StyleId = "BtnChatSend", Text = "Send" };
            send.Clicked += OnSend;
            var close = new Image { StyleId = "ImgClosePopup", Source = AnimationCLS.Icon_PopupPageClose };
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => PopupNavigation.Instance.RemovePageAsync(this);
            close.GestureRecognizers.Add(tap);
            Content = new StackLayout
            {
                BackgroundColor = Color.FromHex("#1D1D1D"),
                Children =
                {
                    close,
                    new ListView { StyleId = "ChatList", ItemsSource = Messages, ItemTemplate = new DataTemplate(typeof(OutgoingViewCell)), HasUnevenRows = true },
                    new StackLayout { Orientation = StackOrientation.Horizontal, Children = { line, send } }
                }
            };
        }

        /// <summary>CHAT: the player's name and the message.</summary>
        public void AddMessage(string PlayerName, string Text)
        {
            Messages.Add(new ChatMessage
            {
                Text = Text,
                ChatFontSize = Convert.ToDouble(SettingsImplementationChanges.ChatFontSize),
                TimeNPlayerName = DateTime.Now.ToString("HH:mm") + " " + PlayerName
            });
        }

        private void OnSend(object sender, EventArgs e)
        {
            // Blank text, or no socket client or command, drops the send and leaves the text in
            // the entry.
            if (string.IsNullOrWhiteSpace(line.Text) || table.objAsyncSocketClient?.SendCommand == null)
                return;
            // Tabs separate the command's fields and the newline ends it, so tabs in the text
            // become spaces to keep the fields intact.
            table.objAsyncSocketClient.SendCommand.Execute($"CHAT\t{App.objMainUserViewModel.UserEmail}\t{line.Text.Replace('\t', ' ')}\n");
            line.Text = "";
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
        }
    }
}
