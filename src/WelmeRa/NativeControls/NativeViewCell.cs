using Xamarin.Forms;

namespace WelmeRa.NativeControls
{
    /// <summary>A list cell that the renderer shows without a selection highlight.</summary>
    public class NativeViewCell : ViewCell
    {
    }
}
