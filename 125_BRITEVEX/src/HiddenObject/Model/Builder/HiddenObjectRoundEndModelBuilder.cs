/*
 * Turns a finished round's server result into a round end model. It copies the story counts, the
 * cycle and the time bonus and base prize, and attaches a story reward built elsewhere. The
 * builder holds no state.
 */
namespace BRITEVEX.HiddenObject.Model.Builder
{
    using BRITEVEX.HiddenObject.Api.Dto;

    public class HiddenObjectRoundEndModelBuilder
    {
        public HiddenObjectRoundEndModelBuilder()
        {
        }

        /// <summary>
        /// dto must not be null. StoryId on the new story model and the top-level ItemsFound keep
        /// their default values.
        /// </summary>
        public HiddenObjectRoundEndModel Build(HiddenObjectGameResultDto dto, HiddenObjectStoryRewardModel storyReward)
        {
            return new HiddenObjectRoundEndModel
            {
                Story = new HiddenObjectStoryModel
                {
                    ItemsFound = dto.storyResult.foundItemsCount,
                    ItemsTotal = dto.storyResult.totalItemsCount,
                    Reward = storyReward,
                    CycleNumber = dto.storyResult.cycleNumber,
                },
                RoundReward = new HiddenObjectRoundRewardModel
                {
                    BonusByTime = dto.roundResult.timeBonus,
                    BasePrize = dto.roundResult.miniGameBasePrize
                }
            };
        }
    }
}
