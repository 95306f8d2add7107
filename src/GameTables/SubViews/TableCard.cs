using Xamarin.Forms;
using WelmeRa.UtilityClasses;

namespace WelmeRa.Views.GameTables.SubViews
{
    /// <summary>A card on the table: the image of the card it shows (the blank card until one is dealt).</summary>
    public class TableCard : Image
    {
        public TableCard()
        {
            SetCardValue(GameTableCard.BLANKIMAGE);
        }

        public string CardSource { get; private set; }

        public void SetCardValue(string CardImage)
        {
            CardSource = CardImage;
            Source = CardImage;
        }
    }

    /// <summary>The player's hole cards; they light up while their table is the active tab, and a tap selects them.</summary>
    public class PlayerCards : StackLayout
    {
        private readonly TableCard card1 = new TableCard(), card2 = new TableCard();

        public PlayerCards()
        {
            Orientation = StackOrientation.Horizontal;
            Children.Add(card1);
            Children.Add(card2);
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => IsSelected = !IsSelected;
            GestureRecognizers.Add(tap);
        }

        public string PlayerCard1 => card1.CardSource;
        public bool HighLightCard { get => Opacity == 1; set => Opacity = value ? 1 : 0.6; }
        public bool IsSelected { get; set; }

        public void SetCards(string Card1, string Card2)
        {
            card1.SetCardValue(Card1);
            card2.SetCardValue(Card2);
        }
    }
}
