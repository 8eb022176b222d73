// Stand-in for the shared views' jackpot level-up reward (BRITEVEX.CommonViews.Contracts.JackpotLevelUpRewardModel): the
// level the player rose from and to, the reward credited (TotalReward) and the next level's reward.

namespace BRITEVEX.CommonViews.Contracts
{
    public partial class JackpotLevelUpRewardModel
    {
        public virtual int FromLevel { get; set; }
        public virtual double NextReward { get; set; }
        public virtual int ToLevel { get; set; }
        public virtual double TotalReward { get; set; }
    }
}
