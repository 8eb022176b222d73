// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game466.Slot.AnimationComponents.OpenSesameFreeSpinsFeatureEventHandlerComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game466.Slot.AnimationComponents
{
    public partial class OpenSesameFreeSpinsFeatureEventHandlerComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
