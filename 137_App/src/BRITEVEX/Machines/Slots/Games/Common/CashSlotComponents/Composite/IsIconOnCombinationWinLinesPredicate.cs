// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite.IsIconOnCombinationWinLinesPredicate
// is used here but not held by this program: takes an icon when a winning combination of the response holds its position.
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsPredicate;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite
{
    public class IsIconOnCombinationWinLinesPredicate : IIconPredicate
    {
        public bool Evaluate(ReelLinePositionIconInfo iconInfo, SpinResponseEx currentResponse) =>
            currentResponse.Combination.GetAll().Any(combination => combination.Icons.Any(icon => icon.Position == iconInfo.Position));
    }
}
