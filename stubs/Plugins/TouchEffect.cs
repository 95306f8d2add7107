// Stand-in for the TouchEffect package's TouchView: a view that reports a completed touch (a tap) while enabled.
using TouchEffect.EventArgs;
using Xamarin.Forms;

namespace TouchEffect.EventArgs
{
    public class TouchCompletedEventArgs : System.EventArgs
    {
        public TouchCompletedEventArgs(object parameter = null)
        {
        }
    }
}

namespace TouchEffect
{
    public delegate void TouchViewCompletedHandler(TouchView sender, TouchCompletedEventArgs args);

    public class TouchView : ContentView
    {
        public static readonly BindableProperty RegularScaleProperty =
            BindableProperty.Create(nameof(RegularScale), typeof(double), typeof(TouchView), 1.0);

        /// <summary>
        /// Only stored here: nothing reads it, unlike the package, which scales the view to this
        /// value while it is touched.
        /// </summary>
        public static readonly BindableProperty PressedScaleProperty =
            BindableProperty.Create(nameof(PressedScale), typeof(double), typeof(TouchView), 1.0);

        public event TouchViewCompletedHandler Completed;

        public TouchView()
        {
            var touch = new TapGestureRecognizer();
            touch.Tapped += (s, e) =>
            {
                if (IsEnabled)
                    Completed?.Invoke(this, new TouchCompletedEventArgs());
            };
            GestureRecognizers.Add(touch);
        }

        public double RegularScale
        {
            get => (double)GetValue(RegularScaleProperty);
            set => SetValue(RegularScaleProperty, value);
        }

        public double PressedScale
        {
            get => (double)GetValue(PressedScaleProperty);
            set => SetValue(PressedScaleProperty, value);
        }
    }
}
