// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game452.Slot.BonusItemInfoStateStartPredicate is used here but not held by this program.
// The name 452 gives the dice bonus's start predicate (the same class: its rule stands there).

namespace BRITEVEX.Machines.Games.Game452.Slot
{
    public partial class BonusItemInfoStateStartPredicate : global::BRITEVEX.AnimationBuilder.Implementation.ResourceProviders.ResourceExtensions.BonusItemInfoStateStartPredicate
    {
    }
}
