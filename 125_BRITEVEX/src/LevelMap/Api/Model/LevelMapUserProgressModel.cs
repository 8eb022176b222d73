/*
 * Read-only progress snapshot; the constructor sets the next reward type, next milestone level and
 * bar progress once.
 */
namespace BRITEVEX.LevelMap.Api.Model
{
    public class LevelMapUserProgressModel
    {
        /// <summary>
        /// One shared instance with an empty reward type, milestone level 0 and progress 0.
        /// </summary>
        public static readonly LevelMapUserProgressModel Empty = new LevelMapUserProgressModel(string.Empty, 0, 0f);

        public readonly string NextRewardType;
        public readonly int NextMilestoneLevel;
        public readonly float BarProgress;

        public LevelMapUserProgressModel(string nextRewardType, int nextMilestoneLevel, float barProgress)
        {
            NextRewardType = nextRewardType;
            NextMilestoneLevel = nextMilestoneLevel;
            BarProgress = barProgress;
        }
    }
}
