// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation.IsIconOnWinLinesPredicate
// is used here but not held by this program: takes an icon when a win line of the response holds its position.
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsPredicate;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation
{
    public class IsIconOnWinLinesPredicate : IIconPredicate
    {
        public bool Evaluate(ReelLinePositionIconInfo iconInfo, SpinResponseEx currentResponse) =>
            currentResponse.WinLines.Any(line => line.IconsIndexes != null && line.IconsIndexes.Contains(iconInfo.Position));
    }
}
