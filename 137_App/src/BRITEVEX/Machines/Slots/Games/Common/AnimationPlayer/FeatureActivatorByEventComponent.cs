// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.FeatureActivatorByEventComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer
{
    public partial class FeatureActivatorByEventComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
