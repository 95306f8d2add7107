// Stand-in for the device's image picker and cropper: the picture it returns is the file that the
// phone's user (or a test) has named in PickedFile; with none named, the picker is cancelled.
using System;
using Xamarin.Forms;

namespace WelmeRa.NativeControls
{
    public class ImageCropper
    {
        /// <summary>The picture the device's user picks next.</summary>
        public static string PickedFile { get; set; }

        public int AspectRatioX { get; set; }
        public int AspectRatioY { get; set; }
        public Action<string> Success { get; set; }

        public void Show(Page page, string imageFile)
        {
            var picked = PickedFile;
            if (!string.IsNullOrEmpty(picked))
                Success?.Invoke(picked);
        }
    }
}
