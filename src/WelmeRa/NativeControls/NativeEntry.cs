/*
 * An Entry whose bindable flags pass styling choices to the platform renderer. One flag,
 * IsOnlyNumbers, also changes behaviour here: it switches to the numeric keyboard and strips
 * non-digits from the text. Each flag is a bool bindable property that defaults to false, with a
 * plain wrapper over GetValue and SetValue.
 */
using System.Linq;
using Xamarin.Forms;

namespace WelmeRa.NativeControls
{
    /// <summary>The app's entry. The renderer draws it plain and without a border when asked; IsOnlyNumbers keeps digits only.</summary>
    public class NativeEntry : Entry
    {
        public static readonly BindableProperty IsPlaneTextBGProperty =
            BindableProperty.Create(nameof(IsPlaneTextBG), typeof(bool), typeof(NativeEntry), false);

        public static readonly BindableProperty IsBorderlessProperty =
            BindableProperty.Create(nameof(IsBorderless), typeof(bool), typeof(NativeEntry), false);

        /// <summary>
        /// Setting it true swaps in the numeric keyboard, and setting it false restores the
        /// default. The callback runs only when the value changes, so a flag left at false never
        /// touches Keyboard.
        /// </summary>
        public static readonly BindableProperty IsOnlyNumbersProperty =
            BindableProperty.Create(nameof(IsOnlyNumbers), typeof(bool), typeof(NativeEntry), false,
                propertyChanged: (b, o, n) => ((NativeEntry)b).Keyboard = (bool)n ? Keyboard.Numeric : Keyboard.Default);

        public NativeEntry()
        {
            // Filtering on every text change, not on key presses, also cleans pasted or bound
            // text. Assigning Text here raises TextChanged again, but that second pass finds only
            // digits and stops.
            TextChanged += (s, e) =>
            {
                // Example: with the flag set, typing "12a3" leaves "123". Turning the flag on does
                // not clean text already present until its next change.
                if (IsOnlyNumbers && e.NewTextValue != null && !e.NewTextValue.All(char.IsDigit))
                    Text = new string(e.NewTextValue.Where(char.IsDigit).ToArray());
            };
        }

        public bool IsPlaneTextBG
        {
            get => (bool)GetValue(IsPlaneTextBGProperty);
            set => SetValue(IsPlaneTextBGProperty, value);
        }

        public bool IsBorderless
        {
            get => (bool)GetValue(IsBorderlessProperty);
            set => SetValue(IsBorderlessProperty, value);
        }

        public bool IsOnlyNumbers
        {
            get => (bool)GetValue(IsOnlyNumbersProperty);
            set => SetValue(IsOnlyNumbersProperty, value);
        }

        /// <summary>The renderer draws the entry of a note on a player at the table its own way.</summary>
        public static readonly BindableProperty IsPlayerEntryProperty =
            BindableProperty.Create(nameof(IsPlayerEntry), typeof(bool), typeof(NativeEntry), false);

        public bool IsPlayerEntry
        {
            get => (bool)GetValue(IsPlayerEntryProperty);
            set => SetValue(IsPlayerEntryProperty, value);
        }

        /// <summary>The renderer draws the hidden password its own way.</summary>
        public static readonly BindableProperty IsCustomtPasswordProperty =
            BindableProperty.Create(nameof(IsCustomtPassword), typeof(bool), typeof(NativeEntry), false);

        public bool IsCustomtPassword
        {
            get => (bool)GetValue(IsCustomtPasswordProperty);
            set => SetValue(IsCustomtPasswordProperty, value);
        }

        /// <summary>The renderer draws the password entry on the login page's background.</summary>
        public static readonly BindableProperty IsLoginPassBGProperty =
            BindableProperty.Create(nameof(IsLoginPassBG), typeof(bool), typeof(NativeEntry), false);

        public bool IsLoginPassBG
        {
            get => (bool)GetValue(IsLoginPassBGProperty);
            set => SetValue(IsLoginPassBGProperty, value);
        }
    }
}
