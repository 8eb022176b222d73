// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game424.Slot.AnimationComponents.RubyTreasureReelConfigComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game424.Slot.AnimationComponents
{
    public partial class RubyTreasureReelConfigComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent
    {
    }
}
