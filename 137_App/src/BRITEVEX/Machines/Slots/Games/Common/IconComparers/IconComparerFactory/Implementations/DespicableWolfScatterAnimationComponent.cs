// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.DespicableWolfScatterAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public partial class DespicableWolfScatterAnimationComponent : global::BRITEVEX.Machines.Slots.Components.Animations.ScatterAnimationComponent
    {
    }
}
