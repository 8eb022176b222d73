/*
 * Reads the speed multiplier and the allowed machine ids from dynamic config once, when
 * constructed. IsMachineAllowed is a linear search of that array.
 */
using System.Linq;
using DynamicConfig;

namespace BRITEVEX.TurboSpin.Settings
{
    public class TurboSpinSettings
    {
        public readonly float SpeedMultiplier;
        private readonly int[] _includedMachines;

        public TurboSpinSettings(IDynamicConfig dynamicConfig)
        {
            SpeedMultiplier = dynamicConfig.Get<float>("turbo_spin:speedMultiplier");
            _includedMachines = dynamicConfig.GetArrayOf<int>("turbo_spin:included_machines");
        }

        public bool IsMachineAllowed(int machineId)
        {
            return _includedMachines.Contains(machineId);
        }
    }
}
