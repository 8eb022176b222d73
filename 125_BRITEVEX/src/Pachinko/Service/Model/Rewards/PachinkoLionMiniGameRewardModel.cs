/*
 * Reward payload giving a hero id and a hero level. Both are -1 in Empty.
 */
namespace BRITEVEX.Pachinko.Service.Model.Rewards
{
    public class PachinkoLionMiniGameRewardModel : PachinkoRewardModelBase
    {
        public readonly int HeroId;
        public readonly int HeroLevel;

        public PachinkoLionMiniGameRewardModel(int heroId, int heroLevel)
        {
            HeroId = heroId;
            HeroLevel = heroLevel;
        }

        public static readonly PachinkoLionMiniGameRewardModel Empty = new PachinkoLionMiniGameRewardModel(-1, -1);
    }
}
