using System;
using System.Collections.Generic;
using Xamarin.Forms;
using WelmeRa.Models;
using WelmeRa.ViewModels.Lobby;

namespace WelmeRa.Views.Menu
{
    /// <summary>
    /// The ring-game lobby's filter panel: its game types, of which the one the lobby's tabs set is ticked. A tapped
    /// type is taken when the lobby applies the filters (ApplyFilters); Reset goes back to all games.
    /// </summary>
    public class MainLobbyFilters : ContentView
    {
        public event EventHandler ItemClicked_Reset;

        private readonly Dictionary<string, (Label Label, string Name)> choices = new Dictionary<string, (Label, string)>();
        private string selected = "AT";

        public MainLobbyFilters() : this(("AT", "All Games"), ("TX", "Texas Hold'em"), ("OH", "Omaha"), ("HILO", "Omaha Hi-Lo"), ("HL5", "5 Card Omaha"))
        {
        }

        protected MainLobbyFilters(params (string Code, string Name)[] types)
        {
            var panel = new StackLayout { Padding = 10, BackgroundColor = Color.FromRgb(23, 23, 28) };
            foreach (var (code, name) in types)
            {
                var label = new Label { StyleId = "Filter" + code, TextColor = Color.White, FontSize = 16 };
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) => Select(code);
                label.GestureRecognizers.Add(tap);
                choices[code] = (label, name);
                panel.Children.Add(label);
            }
            var reset = new Button { Text = "Reset", StyleId = "BtnFilterReset" };
            reset.Clicked += (s, e) =>
            {
                GameType = "AT";
                SetGameType();
                ItemClicked_Reset?.Invoke(this, e);
            };
            panel.Children.Add(reset);
            Content = panel;
            Select(selected);
        }

        /// <summary>The lobby's filter, in its view model.</summary>
        protected virtual LobbyFilter Filter => (BindingContext as GameLobbyViewModel)?.LobbyFilters;

        /// <summary>The game type the lobby shows: AT all, TX, OH, HILO, HL5.</summary>
        public string GameType
        {
            get => Filter?.GameType;
            set => Filter.GameType = value;
        }

        public void SetGameType() => Select(GameType);
        public void SetTexasTab() => Select("TX");
        public void SetOmahaTab() => Select("OH");
        public void SetOmahaHILOTab() => Select("HILO");
        public void SetBigOTab() => Select("HL5");

        /// <summary>The ticked game type becomes the lobby's.</summary>
        public void ApplyFilters() => GameType = selected;

        private void Select(string code)
        {
            selected = code ?? "AT";
            foreach (var choice in choices)
                choice.Value.Label.Text = (choice.Key == selected ? "✓ " : "") + choice.Value.Name;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (Filter != null)
                SetGameType();
        }
    }
}
