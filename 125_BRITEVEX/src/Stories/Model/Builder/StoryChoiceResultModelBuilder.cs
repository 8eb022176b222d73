/*
 * Turns a story choice result dto into a model by running the same dto through
 * StoryStatusModelBuilder and adding its rewards. The result is null if the dto is null or the
 * status part is invalid. Errors are logged.
 */
namespace BRITEVEX.Stories.Model.Builder
{
    using BRITEVEX.Stories.Dto.Service;
    using BRITEVEX.Stories.Model.Service;
    using System.Linq;
    using XLog;

    public static class StoryChoiceResultModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("StoryChoiceResultModelBuilder");

        public static StoryChoiceResultModel Build(StoryChoiceResultDto dto)
        {
            if (dto == null)
            {
                Log.Error("Invalid dto");
                return null;
            }

            // The result dto is handed to the status builder unchanged, so its step, mission and
            // other status fields must pass that builder's validation.
            var status = StoryStatusModelBuilder.Build(dto);
            if (status == null)
            {
                Log.Error("Invalid status dto");
                return null;
            }

            return new StoryChoiceResultModel(status, BuildRewards(dto.rewards));
        }

        private static StoryRewardModel[] BuildRewards(StoryRewardDto[] dtoRewards)
        {
            // A null rewards array becomes an empty array, so callers never get null rewards. Each
            // raw skuId is cast to SkuId.
            return dtoRewards == null ? new StoryRewardModel[0] : dtoRewards.Select(reward => new StoryRewardModel((SF.Common.Model.SkuId)reward.skuId, reward.rewardResult, reward.data)).ToArray();
        }
    }
}
