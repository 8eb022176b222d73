/*
 * Holds the click-for-reward result: base coins, gems, multiplier and total coins. Empty builds a
 * new instance on each access, with IsEmpty set and every amount zero.
 */
namespace BRITEVEX.HeroesMiniGames.Model
{
    public class HeroesClickForRewardMiniGameRewardModel
    {
        public long CoinsCount;
        public long GemsCount;
        public double CoinsMultiplier;
        public long TotalCoinsCount;
        public bool IsEmpty;

        public static HeroesClickForRewardMiniGameRewardModel Empty
        {
            get
            {
                return new HeroesClickForRewardMiniGameRewardModel
                {
                    IsEmpty = true
                };
            }
        }
    }
}
