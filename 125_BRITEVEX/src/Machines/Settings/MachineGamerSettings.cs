/*
 * Holds a per-user count of machine launches, stored as MachinesLaunchCount and starting at 0.
 */
using SF.Common;
using SF.Common.Settings;

namespace BRITEVEX.Machines.Settings
{
    public class MachineGamerSettings
    {
        public readonly SettingProperty<int> MachinesLaunchCount;

        public MachineGamerSettings(UserSettingsProvider provider)
        {
            MachinesLaunchCount = provider.GetProperty("MachinesLaunchCount", 0);
        }
    }
}
