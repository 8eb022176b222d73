/*
 * Plain data for the end of a round: round reward, found count and story progress.
 */
namespace BRITEVEX.HiddenObject.Model
{
    public class HiddenObjectRoundEndModel
    {
        public HiddenObjectRoundRewardModel RoundReward;
        public int ItemsFound;
        public HiddenObjectStoryModel Story;
    }
}
