namespace WelmeRa.UtilityClasses
{
    /// <summary>A tournament's start time shows unless it is a sit-and-go (IsSTT), which starts when full.</summary>
    public class StartTimeVisibility : InverseBooleanConverter
    {
    }
}
