/*
 * Exposes the stored flag that records whether the last login used the limited flow.
 */
using SF.Common;
using SF.Common.Settings;

namespace BRITEVEX.Idfa.Settings
{
    public interface IIdfaApplicationSettings
    {
        SettingProperty<bool> LoginedViaLimitedFlow { get; }
    }
}
