namespace WelmeRa.Views.Lobby
{
    /// <summary>The lobby hands the table the player chose (its lobby row) to the game tables.</summary>
    public delegate void NotifyChildDelegate(dynamic tableData);
}
