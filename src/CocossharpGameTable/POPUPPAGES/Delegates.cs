using System.Threading.Tasks;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    /// <summary>A popup tells its opener that it closed with a result; the opener's handler may await.</summary>
    public delegate Task PopupCloseDelegate();
    /// <summary>A popup hands its opener a command for the table, such as {"CREDIT", email, amount} or {"EXITTABLE"}.</summary>
    public delegate void PopupCommandDelegate(string[] cmd);
}
