using Xamarin.Forms;

namespace WelmeRa.NativeControls
{
    /// <summary>The player's picture, which the renderer clips to a circle.</summary>
    public class NativeProfileImage : Image
    {
    }
}
