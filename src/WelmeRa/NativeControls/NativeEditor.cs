using Xamarin.Forms;

namespace WelmeRa.NativeControls
{
    /// <summary>The app's multi-line entry; the renderer draws it plain.</summary>
    public class NativeEditor : Editor
    {
    }
}
