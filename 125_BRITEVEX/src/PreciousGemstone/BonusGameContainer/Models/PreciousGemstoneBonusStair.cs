/*
 * Reduces a combination to its id, the matched flag of its first feature and the value of its
 * first reward. An empty features or rewards array makes First throw.
 */
using System.Linq;
using BonusGame.Api.Model.Dto.V1;

namespace BRITEVEX.PreciousGemstone.BonusGameContainer.Models
{
    public class PreciousGemstoneBonusStair
    {
        public readonly int Id;
        public readonly bool IsMatched;
        public readonly double Prize;

        public PreciousGemstoneBonusStair(CombinationDto combination)
        {
            Id = combination.combinationId;
            IsMatched = combination.features.First().matched;
            Prize = combination.rewards.First().value;
        }
    }
}
