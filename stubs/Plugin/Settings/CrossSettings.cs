// Stand-in for the Xam.Plugins.Settings package (Plugin.Settings.CrossSettings, ISettings): the app's
// SharedPreferences, one key/value file per name. Each launch of the Android host is a fresh install, so the
// files belong to the running host.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    /// <summary>
    /// Settings live in memory for each running Android host, each under one lock, with a name
    /// mapped to a dictionary. Unlike the plugin, which writes to SharedPreferences and also stores
    /// double, float, decimal, DateTime and Guid values, this stub holds only bool, int, long and
    /// string values.
    /// </summary>
    public interface ISettings
    {
        bool GetValueOrDefault(string key, bool defaultValue, string fileName = null);
        int GetValueOrDefault(string key, int defaultValue, string fileName = null);
        long GetValueOrDefault(string key, long defaultValue, string fileName = null);
        string GetValueOrDefault(string key, string defaultValue, string fileName = null);
        bool AddOrUpdateValue(string key, bool value, string fileName = null);
        bool AddOrUpdateValue(string key, int value, string fileName = null);
        bool AddOrUpdateValue(string key, long value, string fileName = null);
        bool AddOrUpdateValue(string key, string value, string fileName = null);
        bool Contains(string key, string fileName = null);
        void Remove(string key, string fileName = null);
        void Clear(string fileName = null);
    }
}

namespace Plugin.Settings
{
    public static partial class CrossSettings
    {
        private static readonly ConditionalWeakTable<object, SettingsImplementation> PerHost = new ConditionalWeakTable<object, SettingsImplementation>();
        private static readonly object NoHost = new object();

        public static ISettings Current
        {
            get
            {
                // With no host, every caller shares the instance kept under NoHost. The plugin's
                // Current is one lazily made instance whatever the host.
                var host = (object)Android.App.AndroidHost.Current ?? NoHost;
                lock (PerHost)
                    return PerHost.GetValue(host, _ => new SettingsImplementation());
            }
        }
    }

    public class SettingsImplementation : ISettings
    {
        private const string DefaultFile = "default";

        private readonly Dictionary<string, Dictionary<string, object>> _files = new Dictionary<string, Dictionary<string, object>>();

        public bool GetValueOrDefault(string key, bool defaultValue, string fileName = null) => Get(key, defaultValue, fileName);
        public int GetValueOrDefault(string key, int defaultValue, string fileName = null) => Get(key, defaultValue, fileName);
        public long GetValueOrDefault(string key, long defaultValue, string fileName = null) => Get(key, defaultValue, fileName);
        public string GetValueOrDefault(string key, string defaultValue, string fileName = null) => Get(key, defaultValue, fileName);

        public bool AddOrUpdateValue(string key, bool value, string fileName = null) => Put(key, value, fileName);
        public bool AddOrUpdateValue(string key, int value, string fileName = null) => Put(key, value, fileName);
        public bool AddOrUpdateValue(string key, long value, string fileName = null) => Put(key, value, fileName);
        public bool AddOrUpdateValue(string key, string value, string fileName = null) => Put(key, value, fileName);

        public bool Contains(string key, string fileName = null)
        {
            lock (_files)
                return File(fileName).ContainsKey(key);
        }

        public void Remove(string key, string fileName = null)
        {
            lock (_files)
                File(fileName).Remove(key);
        }

        public void Clear(string fileName = null)
        {
            lock (_files)
                File(fileName).Clear();
        }

        private T Get<T>(string key, T defaultValue, string fileName)
        {
            lock (_files)
                return File(fileName).TryGetValue(key, out var value) && value is T typed ? typed : defaultValue;
        }

        /// <summary>Like the plugin, storing a null string removes the key; returns whether the value changed.</summary>
        private bool Put(string key, object value, string fileName)
        {
            lock (_files)
            {
                var file = File(fileName);
                if (value == null)
                    return file.Remove(key);
                if (file.TryGetValue(key, out var old) && Equals(old, value))
                    return false;
                file[key] = value;
                return true;
            }
        }

        private Dictionary<string, object> File(string fileName)
        {
            fileName = string.IsNullOrEmpty(fileName) ? DefaultFile : fileName;
            if (!_files.TryGetValue(fileName, out var file))
                _files[fileName] = file = new Dictionary<string, object>();
            return file;
        }
    }
}
