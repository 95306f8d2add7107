namespace WelmeRa.UtilityClasses
{
    /// <summary>The table's card images.</summary>
    public static class GameTableCard
    {
        /// <summary>The image of a card not dealt.</summary>
        public const string BLANKIMAGE = "BlankCard";
        /// <summary>The hole cards light up while their table is the active tab.</summary>
        public const bool HIGHTLIGHT = true, DNTHIGHTLIGHT = false;
    }

    public static class GameCardValues
    {
        /// <summary>The grey image that covers a board card which is not in the winning hand.</summary>
        public const string HIGHLIGHTIMAGE = "HighlightCard";
    }

    /// <summary>The buttons the table's action panel shows.</summary>
    public enum GameActionPanel { STANDARDPANEL, SITBACKPANEL, IAMBACKPANEL, IAMSITOUTPANEL, INVITEFRIENDPANEL }

    /// <summary>A seat's player: none, in the game, or sitting out.</summary>
    public enum PlayerState { EMPTY, PLAYING, SITOUT }
}
