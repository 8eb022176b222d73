namespace BRITEVEX.Jackpot.API.Dto
{
    /// <summary>A jackpot level-up reward, with the reward of the last level reached (shared when the player shares it).</summary>
    public partial class JackpotLevelUpRewardModel : global::BRITEVEX.CommonViews.Contracts.JackpotLevelUpRewardModel
    {
        public virtual double LastLevelReward { get; set; }
    }
}
