/*
 * Selects a control's chips data: GroupId names the push topic, StateKey the item.
 */
using SF.Common.Dto;

namespace BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Configs
{
    public class ChipsControlSettings : IDto
    {
        public string StateKey;
        public string GroupId;
        public int MachineId;
    }
}
