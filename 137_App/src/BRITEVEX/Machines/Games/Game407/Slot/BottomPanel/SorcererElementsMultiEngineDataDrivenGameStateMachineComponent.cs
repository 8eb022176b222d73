// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game407.Slot.BottomPanel.SorcererElementsMultiEngineDataDrivenGameStateMachineComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game407.Slot.BottomPanel
{
    public partial class SorcererElementsMultiEngineDataDrivenGameStateMachineComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
