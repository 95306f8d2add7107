namespace WelmeRa.UtilityClasses
{
    /// <summary>Turns the device's location on; the platform provides it through the DependencyService.</summary>
    public interface IGPSPermission
    {
        void EnableGPS();
    }
}
