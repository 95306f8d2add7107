namespace WelmeRa.Views.GameTables.SubViews
{
    /// <summary>A control of the table tells the table the button tapped and its value, such as ("BACK", 0).</summary>
    public delegate void ButtonClickDelegate(string ActionType, double ActionValue);
}
