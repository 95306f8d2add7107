using Plugin.Settings;

namespace WelmeRa.UtilityClasses
{
    /// <summary>The player's settings, kept in the settings plug-in.</summary>
    public static class SettingsImplementationChanges
    {
        public static bool IsBlockInvite
        {
            get => CrossSettings.Current.GetValueOrDefault(nameof(IsBlockInvite), false);
            set => CrossSettings.Current.AddOrUpdateValue(nameof(IsBlockInvite), value);
        }
    }
}
