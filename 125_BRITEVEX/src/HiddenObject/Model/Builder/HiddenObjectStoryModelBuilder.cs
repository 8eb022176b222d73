/*
 * Writes a server story snapshot into a single story model instance in place. That instance comes
 * through the constructor, and the module registers both types per lifetime scope, so holders of
 * that model in the same scope see the update.
 */
namespace BRITEVEX.HiddenObject.Model.Builder
{
    using BRITEVEX.HiddenObject.Api.Dto;

    public class HiddenObjectStoryModelBuilder
    {
        private readonly HiddenObjectStoryModel _hiddenObjectStory;

        public HiddenObjectStoryModelBuilder(
            HiddenObjectStoryModel hiddenObjectStory)
        {
            _hiddenObjectStory = hiddenObjectStory;
        }

        /// <summary>
        /// Overwrites all five story fields on each call, with nothing merged, so the model
        /// reflects only the latest dto.
        /// </summary>
        public void UpdateModel(
            HiddenObjectStoryDto dto,
            HiddenObjectStoryRewardModel storyReward)
        {
            _hiddenObjectStory.ItemsFound = dto.foundItemsCount;
            _hiddenObjectStory.ItemsTotal = dto.totalItemsCount;
            _hiddenObjectStory.Reward = storyReward;
            _hiddenObjectStory.CycleNumber = dto.cycleNumber;
            _hiddenObjectStory.StoryId = dto.storyId;
        }
    }
}
