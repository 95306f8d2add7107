using Xamarin.Forms;

namespace WelmeRa.NativeControls
{
    /// <summary>The app's label, which the renderer draws with the app's font.</summary>
    public class NativeLabel : Label
    {
    }
}
