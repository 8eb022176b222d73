// Stand-in for the maker's BRITEVEX.Contracts.Settings.IAppSettings (not in the tree): the player's app settings,
// each an AppSetting<T> (the framework's SettingProperty<T>, kept in memory, so either name serves) that remembers whether it was ever set and tells subscribers when it changes. AppSettings
// keeps them in memory (each launch of the Android host is a fresh install); AppSettingsModule registers it.
using System;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Contracts.Settings
{
    public partial interface IAppSettings
    {
        /// <summary>The install's own id, made once.</summary>
        AppSetting<string> Guid { get; }
        AppSetting<bool> NotificationsEnabled { get; }
        AppSetting<string> Udid { get; }
        /// <summary>How the player last signed in, as an earlier version of the app kept it; None on a fresh install.</summary>
        LoginMode LastLoginType { get; }
        /// <summary>The network the player was last connected on.</summary>
        Core.Network.NetworkStatus LastConnectedNetworkStatus { get; }
        /// <summary>The resolution (height) of the asset packages the install loads, once the assets set it.</summary>
        AppSetting<int> ResourceResolution { get; }
        /// <summary>Whether crash reporting uses the regular app secret instead of the first-time players' one.</summary>
        AppSetting<bool> UseRegularAppSecret { get; }
        /// <summary>Whether the player has ever signed in with a mode that can share.</summary>
        AppSetting<bool> HasUserEverLoggedIn { get; }
    }

    public sealed class AppSetting<T> : SF.Common.Settings.SettingProperty<T>
    {
        private readonly object _lock = new object();
        private T _value;

        public AppSetting()
        {
        }

        public AppSetting(T value)
        {
            _value = value;
            _hasValue = true;
        }

        public override event Action<T> ValueChanged;

        public override bool HasValue => _hasValue;

        private bool _hasValue;

        /// <summary>default(T) until set. Setting a different value (or the first one) raises ValueChanged.</summary>
        public override T Value
        {
            get
            {
                lock (_lock)
                    return _value;
            }
            set
            {
                bool changed;
                lock (_lock)
                {
                    changed = !_hasValue || !Equals(_value, value);
                    _value = value;
                    _hasValue = true;
                }
                if (changed)
                    ValueChanged?.Invoke(value);
            }
        }

        public static implicit operator T(AppSetting<T> setting) => setting == null ? default(T) : setting.Value;

        public override string ToString() => HasValue ? Convert.ToString(Value) : "<unset>";
    }

    public class AppSettings : IAppSettings
    {
        public AppSetting<string> Guid { get; } = new AppSetting<string>(System.Guid.NewGuid().ToString("N"));
        public AppSetting<bool> NotificationsEnabled { get; } = new AppSetting<bool>();
        public AppSetting<string> Udid { get; } = new AppSetting<string>();
        public LoginMode LastLoginType { get; set; } = LoginMode.None;
        public Core.Network.NetworkStatus LastConnectedNetworkStatus { get; set; } = new Core.Network.NetworkStatus(true);
        public AppSetting<int> ResourceResolution { get; } = new AppSetting<int>();
        public AppSetting<bool> UseRegularAppSecret { get; } = new AppSetting<bool>();
        public AppSetting<bool> HasUserEverLoggedIn { get; } = new AppSetting<bool>();
    }

    public class AppSettingsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<AppSettings>().As<IAppSettings>().SingleInstance();
        }
    }
}
