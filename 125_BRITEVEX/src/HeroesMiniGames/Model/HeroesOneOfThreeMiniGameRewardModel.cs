/*
 * Per-wedge one-of-three reward summary built from a card package; Empty gives a new instance
 * flagged IsEmpty, which the service returns when a play request yields nothing.
 */
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.HeroesMiniGames.Model
{
    public class HeroesOneOfThreeMiniGameRewardModel
    {
        public int Wedge;
        public int MaxRarity;
        public int Reward;
        public SlotoCardType CardType;
        public int Priority;
        public bool IsEmpty;
        public static HeroesOneOfThreeMiniGameRewardModel Empty
        {
            get { return new HeroesOneOfThreeMiniGameRewardModel { IsEmpty = true }; }
        }
    }
}
