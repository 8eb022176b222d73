// Stand-in written from the program's callers: BRITEVEX.AnimationBuilder.Implementation.ResourceProviders.ResourceExtensions.BonusItemInfoStateStartPredicate is used here but not held by this program.

namespace BRITEVEX.AnimationBuilder.Implementation.ResourceProviders.ResourceExtensions
{
    public partial class BonusItemInfoStateStartPredicate
    {
    }
}
