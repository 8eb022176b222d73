namespace BRITEVEX.HiddenObject.Api.Dto
{
    /// <summary>The running story's progress.</summary>
    public class HiddenObjectStoryDto
    {
        public string storyId;
        public long cycleNumber;
        public long foundItemsCount;
        public long totalItemsCount;
        /// <summary>The bundles the story gives when all its items are found.</summary>
        public string[] rewardBundles;
    }
}
