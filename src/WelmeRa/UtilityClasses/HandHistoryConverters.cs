using System;
using System.Globalization;
using Xamarin.Forms;

namespace WelmeRa.UtilityClasses
{
    /// <summary>
    /// One card of a hand's cards (deck numbers split by spaces), picked by the parameter's index ("0" when none), as
    /// the card's image in the player's deck; none where the cards have no such card or are no cards at all.
    /// </summary>
    public class HandVisualizerWinCards : IValueConverter
    {
        internal static string Card(object value, object parameter)
        {
            var cards = (value as string ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var index = parameter == null ? 0 : System.Convert.ToInt32(parameter, CultureInfo.InvariantCulture);
            return index < cards.Length && int.TryParse(cards[index], out var card) ? ModCommon.GetDeckCard(card) : null;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var card = Card(value, parameter);
            return card == null ? null : ImageSource.FromFile(card);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>Whether the hand's cards have a card at the parameter's index.</summary>
    public class HandVisualizerWinCardsVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => HandVisualizerWinCards.Card(value, parameter) != null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A round's values that are no cards are the hand's strength, shown as text.</summary>
    public class HandStrengthVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => !string.IsNullOrWhiteSpace(value as string) && HandVisualizerWinCards.Card(value, null) == null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A round's name as the hand history shows it: PREFLOP as "Preflop".</summary>
    public class HandGameStatus : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => CultureInfo.InvariantCulture.TextInfo.ToTitleCase((value as string ?? "").ToLowerInvariant());

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>The round's pot and its band show from the flop on: not for the preflop round.</summary>
    public class HandHidePreflop : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => !string.Equals(value as string, "PREFLOP", StringComparison.OrdinalIgnoreCase);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>The icon of a seat's position (D, SB, BB...) or of an action (CALL, RAISE, WIN...): Prefix and the value.</summary>
    public class HandHistoryIcon : IValueConverter
    {
        public string Prefix { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => string.IsNullOrEmpty(value as string) ? null : ImageSource.FromFile(Prefix + value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>The winner's row of a round is gold, the others white.</summary>
    public class HandWinnerTextColor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => string.Equals(value as string, "WIN", StringComparison.OrdinalIgnoreCase) ? Color.Gold : Color.White;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
