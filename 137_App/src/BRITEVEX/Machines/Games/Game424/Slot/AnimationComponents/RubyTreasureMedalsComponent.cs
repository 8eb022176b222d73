// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game424.Slot.AnimationComponents.RubyTreasureMedalsComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game424.Slot.AnimationComponents
{
    public partial class RubyTreasureMedalsComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
