namespace WelmeRa.ViewModels.CommanPages
{
    /// <summary>Binding context of the common popups.</summary>
    public class CommonPagesViewModel
    {
    }
}
