// Stand-in for the device's image picker and cropper: the picture it returns is the file that the
// phone's user (or a test) has named in PickedFile; with none named, the picker is cancelled.
using System;
using System.Threading.Tasks;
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

        /// <summary>The camera takes the picture; on this device it is the one named in PickedFile.</summary>
        public Task ShowCamera(Page page, string imageFile)
        {
            Show(page, imageFile);
            return Task.CompletedTask;
        }

        public Task ShowGallary(Page page, string imageFile)
        {
            Show(page, imageFile);
            return Task.CompletedTask;
        }
    }
}
