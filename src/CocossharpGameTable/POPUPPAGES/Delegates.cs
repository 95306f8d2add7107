using System.Threading.Tasks;

namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    /// <summary>A popup tells its opener that it closed with a result; the opener's handler may await.</summary>
    public delegate Task PopupCloseDelegate();
}
