// Stand-in for the maker's DynamicConfig library (not in the tree): the server-pushed key/value configuration
// ("section:key" names). A plain in-memory store: nothing loads it from the server yet, the program (or a test,
// through the container's DynamicConfigStore) sets its values. A key it does not hold is read from the program's
// settings (settings.json or GAME_SETTING_<key with ':' as '_'>), so a run gives what the server would push.
using System;
using System.Collections.Generic;
using System.Globalization;
using Autofac;
using BRITEVEX.AutofacExtensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SF.Common.Settings;

namespace DynamicConfig
{
    public partial interface IDynamicConfig
    {
        /// <summary>The value under the key; default(T) when the key is absent.</summary>
        T Get<T>(string key);

        bool TryGet<T>(string key, out T value);

        /// <summary>The value under the key, or null when it is absent.</summary>
        T? TryGet<T>(string key) where T : struct;

        /// <summary>The array under the key; empty when the key is absent.</summary>
        T[] GetArrayOf<T>(string key);
    }

    public class DynamicConfigStore : IDynamicConfig
    {
        private readonly object _lock = new object();
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.Ordinal);
        private readonly ApplicationSettingsProvider _settings;

        public DynamicConfigStore(ApplicationSettingsProvider settings = null)
        {
            _settings = settings ?? ApplicationSettingsProvider.FromProgramFolder();
        }

        public void Set(string key, object value)
        {
            lock (_lock)
                _values[key] = value;
        }

        public bool Remove(string key)
        {
            lock (_lock)
                return _values.Remove(key);
        }

        public T Get<T>(string key) => TryGet(key, out T value) ? value : default(T);

        public T? TryGet<T>(string key) where T : struct => TryGet(key, out T value) ? value : (T?)null;

        public T[] GetArrayOf<T>(string key) => TryGet(key, out T[] value) && value != null ? value : new T[0];

        public bool TryGet<T>(string key, out T value)
        {
            object raw;
            bool held;
            lock (_lock)
                held = _values.TryGetValue(key, out raw);
            if (!held && (raw = Setting(key)) == null)
            {
                value = default(T);
                return false;
            }
            return TryConvert(raw, out value);
        }

        /// <summary>The program's setting under the key: its JSON value, or its text when it is not JSON; null when absent.</summary>
        private object Setting(string key)
        {
            var text = _settings.GetString(key);
            try
            {
                return text == null ? null : JToken.Parse(text);
            }
            catch (JsonException)
            {
                return text;
            }
        }

        /// <summary>Values keep the type they were set with; strings and JSON values convert to the type asked for.</summary>
        private static bool TryConvert<T>(object raw, out T value)
        {
            try
            {
                switch (raw)
                {
                    case T typed:
                        value = typed;
                        return true;
                    case null:
                        value = default(T);
                        return !typeof(T).IsValueType || Nullable.GetUnderlyingType(typeof(T)) != null;
                    case JToken token:
                        value = token.ToObject<T>();
                        return true;
                }
                var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                if (raw is IConvertible && typeof(IConvertible).IsAssignableFrom(target) && !target.IsEnum)
                {
                    value = (T)Convert.ChangeType(raw, target, CultureInfo.InvariantCulture);
                    return true;
                }
                value = JToken.FromObject(raw).ToObject<T>();
                return true;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is Newtonsoft.Json.JsonException || e is ArgumentException)
            {
                value = default(T);
                return false;
            }
        }
    }

    /// <summary>Registers the one dynamic config of the program.</summary>
    public class DynamicConfigModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<DynamicConfigStore>().As<IDynamicConfig>().AsSelf().SingleInstance();
        }
    }
}
