/*
 * A check box made of an image that switches between CheckBoxOn and CheckBoxOff and a label beside
 * it. Only a tap raises OnCheckedChanged, and it does so after flipping IsChecked, so listeners
 * get the new state.
 */
using System;
using Xamarin.Forms;

namespace WelmeRa.Views.GameTables.SubViews
{
    /// <summary>The table's check box: a tick and its text; a tap turns it and tells OnCheckedChanged its CheckID and state.</summary>
    public class CSTCheckBox : ContentView
    {
        /// <summary>
        /// Bindable so CheckID can be set from markup or a binding; it is the identifier handed
        /// back to OnCheckedChanged, such as Rebuy2.
        /// </summary>
        public static readonly BindableProperty CheckIDProperty =
            BindableProperty.Create(nameof(CheckID), typeof(string), typeof(CSTCheckBox));

        private readonly Image tick = new Image { Source = "CheckBoxOff", WidthRequest = 25, HeightRequest = 25 };
        private readonly Label text = new Label { TextColor = Color.White, VerticalTextAlignment = TextAlignment.Center };
        private bool isChecked;

        public event Action<string, bool> OnCheckedChanged;

        public CSTCheckBox()
        {
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { tick, text } };
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) =>
            {
                // Flipped before the event, so tapping an unchecked box reports (CheckID, true).
                IsChecked = !IsChecked;
                OnCheckedChanged?.Invoke(CheckID, IsChecked);
            };
            GestureRecognizers.Add(tap);
        }

        public string CheckID
        {
            get => (string)GetValue(CheckIDProperty);
            set => SetValue(CheckIDProperty, value);
        }

        public string CheckText
        {
            get => text.Text;
            set => text.Text = value;
        }

        /// <summary>The text's colour, as #AARRGGBB or #RRGGBB.</summary>
        public string CheckTextColor
        {
            get => text.TextColor.ToHex();
            // The getter converts the stored colour back to hex in #AARRGGBB form, so a value set
            // as "#FFFFFF" reads back as "#FFFFFFFF".
            set => text.TextColor = Color.FromHex(value);
        }

        /// <summary>Set from code, the box changes without telling OnCheckedChanged.</summary>
        public bool IsChecked
        {
            get => isChecked;
            set
            {
                isChecked = value;
                tick.Source = value ? "CheckBoxOn" : "CheckBoxOff";
            }
        }
    }
}
