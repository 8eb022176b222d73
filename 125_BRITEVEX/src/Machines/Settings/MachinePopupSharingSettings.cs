/*
 * Holds a per-user switch for machine popup sharing, stored under the key
 * MachinePopupSharingSettings and on by default.
 */
using SF.Common;
using SF.Common.Settings;

namespace BRITEVEX.Machines.Settings
{
    public class MachinePopupSharingSettings
    {
        public readonly SettingProperty<bool> MachinePopupSharingEnabled;

        public MachinePopupSharingSettings(UserSettingsProvider provider)
        {
            MachinePopupSharingEnabled = provider.GetProperty("MachinePopupSharingSettings", true);
        }
    }
}
