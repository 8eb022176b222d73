// Stand-in for the framework's player settings contract (SF.Common.Settings.IUserSettingsProvider): a setting of the
// player on this device, to read (HasValue, Value) and to store (Value = ...).
namespace SF.Common.Settings
{
    public interface IUserSettingsProvider
    {
        SettingProperty<T> GetProperty<T>(string key);

        /// <summary>The setting under the key, read as the default until a value is stored.</summary>
        SettingProperty<T> GetProperty<T>(string key, T defaultValue);
    }
}
