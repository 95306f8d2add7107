// Stand-in for Plugin.Settings: the app's settings in a key-value store held for the life of the process.
using System.Collections.Concurrent;

namespace Plugin.Settings
{
    public interface ISettings
    {
        bool GetValueOrDefault(string key, bool defaultValue);
        string GetValueOrDefault(string key, string defaultValue);
        int GetValueOrDefault(string key, int defaultValue);
        bool AddOrUpdateValue(string key, bool value);
        bool AddOrUpdateValue(string key, string value);
        bool AddOrUpdateValue(string key, int value);
        void Clear(string fileName = null);
    }

    public static class CrossSettings
    {
        public static ISettings Current { get; } = new MemorySettings();

        class MemorySettings : ISettings
        {
            readonly ConcurrentDictionary<string, object> values = new ConcurrentDictionary<string, object>();

            T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

            bool Set(string key, object value)
            {
                values[key] = value;
                return true;
            }

            public bool GetValueOrDefault(string key, bool defaultValue) => Get(key, defaultValue);
            public string GetValueOrDefault(string key, string defaultValue) => Get(key, defaultValue);
            public int GetValueOrDefault(string key, int defaultValue) => Get(key, defaultValue);
            public bool AddOrUpdateValue(string key, bool value) => Set(key, value);
            public bool AddOrUpdateValue(string key, string value) => Set(key, value);
            public bool AddOrUpdateValue(string key, int value) => Set(key, value);
            /// <summary>
            /// The file name is ignored and every key is dropped, whereas the plugin clears only
            /// the named preferences file.
            /// </summary>
            public void Clear(string fileName = null) => values.Clear();
        }
    }
}
