/*
 * One prize-ladder step built from a combination: its id, the first feature's matched flag and the
 * first reward's value. Empty features or rewards make First throw.
 */
using System.Linq;
using BonusGame.Api.Model.Dto.V1;

namespace BRITEVEX.SydneyBonus.BonusGameContainer.Models
{
    public class SydneyBonusStair
    {
        public readonly int Id;
        public readonly bool IsMatched;
        public readonly double Prize;

        public SydneyBonusStair(CombinationDto combination)
        {
            Id = combination.combinationId;
            IsMatched = combination.features.First().matched;
            Prize = combination.rewards.First().value;
        }
    }
}
