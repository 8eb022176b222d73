/*
 * Immutable mission data; the constructor takes id first, then progress, goal and asset id.
 */
namespace BRITEVEX.Stories.Model.Service
{
    public class StoryMissionDataModel
    {
        /// <summary>
        /// Progress and goal of -1 with empty strings, the same values StoryStatusModel's mission
        /// getters return when data is missing.
        /// </summary>
        public static readonly StoryMissionDataModel Empty = new StoryMissionDataModel(string.Empty, -1, -1, string.Empty);
        
        public readonly int Progress;
        public readonly int Goal;
        public readonly string AssetId;
        public readonly string Id;

        public StoryMissionDataModel(string id, int progress, int goal, string assetId)
        {
            Id = id;
            Progress = progress;
            Goal = goal;
            AssetId = assetId;
        }
    }
}
