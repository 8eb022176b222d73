/*
 * Mutable story progress: id, cycle, found and total item counts, and the reward.
 */
namespace BRITEVEX.HiddenObject.Model
{
     public class HiddenObjectStoryModel
    {
        public string StoryId;
        public long CycleNumber;
        public long ItemsFound;
        public long ItemsTotal;
        public HiddenObjectStoryRewardModel Reward;
    }
}
