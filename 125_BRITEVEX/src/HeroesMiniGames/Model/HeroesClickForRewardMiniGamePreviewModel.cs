/*
 * Holds click-for-reward preview data; Empty builds a new instance on each call, flagged IsEmpty,
 * with zero timer and level and null wedges.
 */
namespace BRITEVEX.HeroesMiniGames.Model
{
    public class HeroesClickForRewardMiniGamePreviewModel
    {
        public long TimerTime;
        public int HeroLevel;
        public int[] WedgeRanges;
        public bool IsEmpty;

        public static HeroesClickForRewardMiniGamePreviewModel Empty
        {
            get
            {
                return new HeroesClickForRewardMiniGamePreviewModel
                {
                    IsEmpty = true
                };
            }
        }
    }
}
