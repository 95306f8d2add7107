/*
 * Carries each platform's app version, a maintenance flag held as a string, and per-platform
 * review flags.
 */
namespace WelmeRa.Models
{
    public class AppVesrionData
    {
        public string AndroidVersion { get; set; }
        public string IOSVersion { get; set; }
        public string IsAppInMaintanance { get; set; }
        public bool IsAndroidInReview { get; set; }
        public bool IsIOSInReview { get; set; }
    }
}
