/*
 * Holds the user's level and progress; all fields are read-only. CanLevelUp is true only when
 * Percent equals 100. Progress scales Percent to a fraction, so 45 gives 0.45.
 */
namespace BRITEVEX.UserInfo.Model
{
    public class UserInfoModel
    {
        public const int MaxPercent = 100;
        /// <summary>
        /// A shared instance for level 1 with no data. Callers compare against this exact instance
        /// to spot missing info.
        /// </summary>
        public static readonly UserInfoModel Empty = new UserInfoModel(1, string.Empty, string.Empty, 0, string.Empty );

        public readonly int Level;
        public readonly string Experience;
        public readonly string XpToNextLevel;
        public readonly int Percent;
        public readonly string NextLevelReward;

        public UserInfoModel(int level, string experience, string xpToNextLevel, int percent, string nextLevelReward)
        {
            Level = level;
            Experience = experience;
            XpToNextLevel = xpToNextLevel;
            Percent = percent;
            NextLevelReward = nextLevelReward;
        }

        public bool CanLevelUp
        {
            get { return Percent == MaxPercent; }
        }

        public float Progress
        {
            get { return Percent / 100f; }
        }
    }
}
