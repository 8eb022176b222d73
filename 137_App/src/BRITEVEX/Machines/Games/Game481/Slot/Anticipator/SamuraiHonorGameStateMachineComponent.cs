// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game481.Slot.Anticipator.SamuraiHonorGameStateMachineComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game481.Slot.Anticipator
{
    public partial class SamuraiHonorGameStateMachineComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public bool UseLockControlManager { get; set; }
    }
}
