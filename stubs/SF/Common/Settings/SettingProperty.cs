// Stand-in for the framework's SF.Common.Settings.SettingProperty<T>: one application setting, read from and
// stored into its ApplicationSettingsProvider under its key; ValueChanged tells of each value stored under it.
namespace SF.Common.Settings
{
    public class SettingProperty<T>
    {
        private readonly ApplicationSettingsProvider _provider;
        private readonly string _key;

        private readonly T _defaultValue;

        /// <summary>A setting that keeps its value itself (BRITEVEX.Contracts.Settings.AppSetting&lt;T&gt;, the app's
        /// in-memory settings, is one), overriding the members below.</summary>
        protected SettingProperty()
        {
        }

        internal SettingProperty(ApplicationSettingsProvider provider, string key, T defaultValue = default(T))
        {
            _provider = provider;
            _key = key;
            _defaultValue = defaultValue;
        }

        /// <summary>False while the key holds no value (never set, or cleared with null).</summary>
        public virtual bool HasValue => _provider.GetString(_key) != null;

        /// <summary>default(T) without a value; setting it stores the value for the run.</summary>
        public virtual T Value
        {
            get => HasValue ? _provider.Read<T>(_key) : _defaultValue;
            set => _provider.Store(_key, value);
        }

        /// <summary>Raised with the new value each time a value is stored under the setting's key.</summary>
        public virtual event System.Action<T> ValueChanged
        {
            add { if (value != null) _provider.AddListener(_key, value, () => value(Value)); }
            remove { if (value != null) _provider.RemoveListener(_key, value); }
        }

        public T GetValueOrDefault(T defaultValue) => HasValue ? Value : defaultValue;

        public T GetValueOrDefault() => GetValueOrDefault(default(T));

        public static implicit operator T(SettingProperty<T> property) => property == null ? default(T) : property.Value;

        public override string ToString() => HasValue ? System.Convert.ToString(Value) : "<unset>";
    }
}
