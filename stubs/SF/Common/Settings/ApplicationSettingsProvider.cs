// Stand-in for the framework's application settings: values from settings.json beside the program; an
// environment variable GAME_SETTING_<key, with ':' as '_'> overrides a key; a value the program stores through a
// SettingProperty is kept for the run and read back before either.
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SF.Common.Settings
{
    public class ApplicationSettingsProvider
    {
        private readonly JObject _values;
        // A stored null clears the key for the rest of the run.
        private readonly ConcurrentDictionary<string, string> _stored = new ConcurrentDictionary<string, string>();

        public ApplicationSettingsProvider(string path)
        {
            _values = File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
        }

        public static ApplicationSettingsProvider FromProgramFolder() =>
            new ApplicationSettingsProvider(Path.Combine(AppContext.BaseDirectory, "settings.json"));

        public string GetString(string key)
        {
            if (_stored.TryGetValue(key, out var stored))
                return stored;
            var overridden = Environment.GetEnvironmentVariable("GAME_SETTING_" + key.Replace(':', '_'));
            if (overridden != null)
                return overridden;
            var token = _values[key];
            return token == null || token.Type == JTokenType.Null ? null : token.ToString();
        }

        /// <summary>The setting under the key, to read (HasValue, Value) and to store (Value = ...).</summary>
        public SettingProperty<T> GetProperty<T>(string key)
        {
            return new SettingProperty<T>(this, key);
        }

        /// <summary>The setting under the key, read as the default until a value is stored.</summary>
        public SettingProperty<T> GetProperty<T>(string key, T defaultValue)
        {
            return new SettingProperty<T>(this, key, defaultValue);
        }

        internal T Read<T>(string key)
        {
            var text = GetString(key);
            return text == null ? default(T) : (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
        }

        internal void Store<T>(string key, T value)
        {
            _stored[key] = value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
            foreach (var entry in _listeners.ToArray())
                if (entry.Key.Key == key)
                    entry.Value();
        }

        private readonly System.Collections.Generic.Dictionary<(string Key, Delegate Handler), Action> _listeners =
            new System.Collections.Generic.Dictionary<(string Key, Delegate Handler), Action>();

        /// <summary>Calls the listener each time a value is stored under the key (SettingProperty.ValueChanged).</summary>
        internal void AddListener(string key, Delegate handler, Action listener) => _listeners[(key, handler)] = listener;

        internal void RemoveListener(string key, Delegate handler) => _listeners.Remove((key, handler));
    }
}
