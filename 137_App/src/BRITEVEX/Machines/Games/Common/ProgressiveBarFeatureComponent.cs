// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Common.ProgressiveBarFeatureComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Common
{
    public partial class ProgressiveBarFeatureComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
