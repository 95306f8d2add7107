using Xamarin.Forms;

namespace WelmeRa.NativeControls
{
    /// <summary>A list cell that the renderer shows with a ripple when it is touched.</summary>
    public class RippleViewCell : ViewCell
    {
    }
}
