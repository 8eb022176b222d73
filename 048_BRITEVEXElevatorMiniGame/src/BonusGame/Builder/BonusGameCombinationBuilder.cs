/*
 * Maps combination DTOs to BonusGameCombination models. Only the first feature and the first
 * reward of each DTO are used, and reward conversion is handed to the injected reward builder.
 */
using System.Linq;
using BonusGame.Api.Model.Dto.V1;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.BonusGame.Builder
{
    internal class BonusGameCombinationBuilder : IBonusGameCombinationBuilder
    {
        private readonly IBonusGameRewardBuilder _rewardBuilder;

        public BonusGameCombinationBuilder(IBonusGameRewardBuilder rewardBuilder)
        {
            _rewardBuilder = rewardBuilder;
        }

        public BonusGameCombination[] BuildCombinations(CombinationDto[] combinationsDto)
        {
            // Select throws on a null array; an empty array gives an empty result, and DTO order
            // is kept.
            return combinationsDto.Select(BuildCombination).ToArray();
        }

        public BonusGameCombination BuildCombination(CombinationDto combinationDto)
        {
            var features = combinationDto.features?.FirstOrDefault();
            // -1 marks a combination with no feature: a null or empty features list gives feature
            // -1 and, at the matched check below, false.
            var feature = features == null ? -1 : features.id;

            var rewardsDto = combinationDto.rewards?.FirstOrDefault();
            // rewardsDto is null when rewards is null or empty, and BuildReward then returns a
            // None reward rather than null.
            var reward = _rewardBuilder.BuildReward(rewardsDto);

            var matched = combinationDto.features?.FirstOrDefault()?.matched ?? false;

            return new BonusGameCombination(reward, combinationDto.combinationId, feature, matched);
        }
    }
}
