// Stand-in for MR.Gestures: layouts whose gestures the device's touch reports as events. The phone reports a
// two-finger rotation on the page with its `rotate` command.
using System;

namespace MR.Gestures
{
    public class RotateEventArgs : EventArgs
    {
    }

    public class RelativeLayout : Xamarin.Forms.RelativeLayout
    {
        public event EventHandler<RotateEventArgs> Rotated;

        /// <summary>The device's touch: the fingers turned on the layout.</summary>
        public void OnRotated() => Rotated?.Invoke(this, new RotateEventArgs());
    }
}
