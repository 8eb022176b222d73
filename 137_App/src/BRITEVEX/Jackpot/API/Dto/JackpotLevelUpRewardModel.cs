// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Dto.JackpotLevelUpRewardModel is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Dto
{
    public partial class JackpotLevelUpRewardModel : global::BRITEVEX.CommonViews.Contracts.JackpotLevelUpRewardModel
    {
        public virtual dynamic LastLevelReward { get; set; }
        public virtual dynamic ToLevel { get; set; }
    }
}
