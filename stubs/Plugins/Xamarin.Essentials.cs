// Stand-in for the Xamarin.Essentials members the app calls. The served package is a reference
// assembly on netstandard whose device calls throw outside a phone; this one reads the machine it runs on
// and hands links to the platform's browser.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static string Name => Environment.MachineName;

        public static string VersionString => Environment.OSVersion.Version.ToString();
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            Xamarin.Forms.Device.OpenUri(new Uri(uri));
            return Task.CompletedTask;
        }
    }
}
