/*
 * Groups control entries for one machine; a MachineId of zero or below marks the fallback.
 */
using SF.Common.Dto;

namespace BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Configs
{
    public class ChipsSlotSettings : IDto
    {
        public int MachineId;
        public ChipsControlConfig[] Settings;
    }
}
