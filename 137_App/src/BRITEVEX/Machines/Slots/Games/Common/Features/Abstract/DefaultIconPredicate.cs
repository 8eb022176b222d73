// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.DefaultIconPredicate is used here but
// not held by this program: the icon predicate the icon features fall back to when none is given; it takes every icon.
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsPredicate;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public class DefaultIconPredicate : IIconPredicate
    {
        public bool Evaluate(ReelLinePositionIconInfo iconInfo, SpinResponseEx currentResponse) => true;
    }
}
