using Xamarin.Forms;

namespace WelmeRa.NativeControls
{
    /// <summary>A player's picture, which the renderer draws round.</summary>
    public class NativeProfileImage : Image
    {
    }
}
