namespace WelmeRa.Views.Lobby
{
    /// <summary>The lobby hands the table the player chose (its lobby row) to the game tables.</summary>
    public delegate void NotifyChildDelegate(dynamic tableData);

    /// <summary>The password panel's answer: true when the table's password was given, false when it was cancelled.</summary>
    public delegate System.Threading.Tasks.Task ProtectedTableCommandDelegate(bool IsPasswordOK);
}
