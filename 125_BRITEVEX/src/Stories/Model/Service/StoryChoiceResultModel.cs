/*
 * Immutable pair of a story status and a reward array, both stored by reference as passed.
 */
namespace BRITEVEX.Stories.Model.Service
{
    public class StoryChoiceResultModel
    {
        public readonly StoryStatusModel StoryStatus;
        public readonly StoryRewardModel[] Rewards;

        public StoryChoiceResultModel(StoryStatusModel storyStatus, StoryRewardModel[] rewards)
        {
            Rewards = rewards;
            StoryStatus = storyStatus;
        }
    }
}
