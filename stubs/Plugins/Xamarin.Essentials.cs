// Stand-in for the Xamarin.Essentials members the app calls. The served package is a reference
// assembly on netstandard whose device calls throw outside a phone; this one reads the machine it runs on.
using System;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static string Name => Environment.MachineName;

        public static string VersionString => Environment.OSVersion.Version.ToString();
    }
}
