// Stand-in for the framework's application settings: values from settings.json beside the program; an
// environment variable GAME_SETTING_<key, with ':' as '_'> overrides a key.
using System;
using System.ComponentModel;
using System.IO;
using Newtonsoft.Json.Linq;

namespace SF.Common.Settings
{
    public class ApplicationSettingsProvider
    {
        private readonly JObject _values;

        public ApplicationSettingsProvider(string path)
        {
            _values = File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
        }

        public static ApplicationSettingsProvider FromProgramFolder() =>
            new ApplicationSettingsProvider(Path.Combine(AppContext.BaseDirectory, "settings.json"));

        public string GetString(string key)
        {
            var overridden = Environment.GetEnvironmentVariable("GAME_SETTING_" + key.Replace(':', '_'));
            if (overridden != null)
                return overridden;
            var token = _values[key];
            return token == null || token.Type == JTokenType.Null ? null : token.ToString();
        }

        public T? GetProperty<T>(string key) where T : struct
        {
            var text = GetString(key);
            if (text == null)
                return null;
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
        }
    }
}
