// Stand-in for Plugin.Geolocator: the phone's location listener. The headless phone has no receiver, so a listener
// that started reports no position.
using System;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator.Abstractions
{
    public enum ActivityType { Other, AutomotiveNavigation, Fitness, OtherNavigation }

    public class ListenerSettings
    {
        public ActivityType ActivityType { get; set; }
        public bool AllowBackgroundUpdates { get; set; }
        public bool DeferLocationUpdates { get; set; }
        public double? DeferralDistanceMeters { get; set; }
        public TimeSpan? DeferralTime { get; set; }
        public bool ListenForSignificantChanges { get; set; }
        public bool PauseLocationUpdatesAutomatically { get; set; }
    }

    public class Position
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class PositionEventArgs : EventArgs
    {
        public PositionEventArgs(Position position) => Position = position;
        public Position Position { get; }
    }

    public interface IGeolocator
    {
        bool IsListening { get; }
        event EventHandler<PositionEventArgs> PositionChanged;
        Task<bool> StartListeningAsync(TimeSpan minimumTime, double minimumDistance, bool includeHeading = false, ListenerSettings listenerSettings = null);
    }
}

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
        public static IGeolocator Current { get; } = new Listener();

        class Listener : IGeolocator
        {
            public bool IsListening { get; private set; }
            public event EventHandler<PositionEventArgs> PositionChanged;

            /// <summary>
            /// All arguments are ignored and a second start succeeds again, whereas the plugin
            /// rejects a negative time or distance and throws when it is already listening.
            /// </summary>
            public Task<bool> StartListeningAsync(TimeSpan minimumTime, double minimumDistance, bool includeHeading = false, ListenerSettings listenerSettings = null)
            {
                IsListening = true;
                return Task.FromResult(true);
            }
        }
    }
}
