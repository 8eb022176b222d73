/*
 * One-of-three preview: the hero level plus per-wedge rewards, which default to an empty array
 * rather than null.
 */
using Core.Utils;

namespace BRITEVEX.HeroesMiniGames.Model
{
    public class HeroesOneOfThreeMiniGamePreviewModel
    {
        public int HeroLevel;
        public HeroesOneOfThreeMiniGameRewardModel[] HeroesOneOfThreeMiniGameRewards = Array<HeroesOneOfThreeMiniGameRewardModel>.Empty;
    }
}
