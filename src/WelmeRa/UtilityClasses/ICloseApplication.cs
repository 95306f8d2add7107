namespace WelmeRa.UtilityClasses
{
    /// <summary>Ends the app; the platform provides it through the DependencyService.</summary>
    public interface ICloseApplication
    {
        void closeApplication();
    }
}
