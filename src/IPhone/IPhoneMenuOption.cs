namespace WelmeRa.Views.IPhone
{
    /// <summary>The side menu of a play-money player: the menu's rows (none of which leads to the cashier).</summary>
    public class IPhoneMenuOption : Menu.MenuOption
    {
    }
}
