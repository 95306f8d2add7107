// Stand-in for the range slider plug-in: the bounds and the two thumbs' values; the step, bar and thumb figures
// are for the renderer. A finger on the upper thumb sets UpperValue, which reports the change.
using System;
using Xamarin.Forms;

namespace Xamarin.RangeSlider.Forms
{
    public class RangeSlider : View
    {
        float upperValue;

        public float MinimumValue { get; set; }
        public float MaximumValue { get; set; }
        public float LowerValue { get; set; }
        public float StepValue { get; set; }
        public bool StepValueContinuously { get; set; }
        public bool MinThumbHidden { get; set; }
        public double BarHeight { get; set; }

        public event EventHandler UpperValueChanged;

        public float UpperValue
        {
            get => upperValue;
            set
            {
                if (upperValue == value)
                    return;
                upperValue = value;
                UpperValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
