namespace WelmeRa.Views.Menu
{
    /// <summary>The side menu tells its host to show (true) or close (false) it.</summary>
    public delegate void GlobalMenunDelegate(bool IsOpen);
    /// <summary>The game-type key of the tapped row, such as "CashGameTexas" or "GlobalSNG".</summary>
    public delegate void CareerMenuDelegate(string GameType);
    /// <summary>The chat pickers hand on the tapped colour (#RRGGBB) or font size name.</summary>
    public delegate void DealerColorCommandDelegate(string Color);
    public delegate void PlayerColorCommandDelegate(string Color);
    public delegate void WinningColorCommandDelegate(string Color);
    public delegate void FontSizeCommandDelegate(string SizeName);
    public delegate void SelectedGameTypeDelegate(string GameName, string GameID);
}
