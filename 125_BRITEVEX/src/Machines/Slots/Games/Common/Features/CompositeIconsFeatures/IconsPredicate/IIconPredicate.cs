/*
 * Tests one icon's reel line position info against the current spin response.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsPredicate
{
    public interface IIconPredicate
    {
        bool Evaluate(ReelLinePositionIconInfo iconInfo, SpinResponseEx currentResponse);
    }
}
