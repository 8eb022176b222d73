/*
 * Turns each combination of a bonus-game response into a stair, keeping the response order, and
 * exposes them as Stairs.
 */
using System.Linq;
using BonusGame.Api.Model.Dto.V1;

namespace BRITEVEX.PreciousGemstone.BonusGameContainer.Models
{
    public class PreciousGemstoneBonusData
    {
        public readonly PreciousGemstoneBonusStair[] Stairs;

        public PreciousGemstoneBonusData(ItemDto[] items, CombinationDto[] combinations)
        {
            Stairs = combinations.Select(c => new PreciousGemstoneBonusStair(c)).ToArray();
        }
    }
}
