// Stand-in written from the program's callers: BRITEVEX.CommonViews.Contracts.JackpotLevelUpRewardModel is used here but not held by this program.

namespace BRITEVEX.CommonViews.Contracts
{
    public partial class JackpotLevelUpRewardModel
    {
        public virtual dynamic FromLevel { get; set; }
        public virtual dynamic NextReward { get; set; }
        public virtual dynamic ToLevel { get; set; }
        public virtual double TotalReward { get; set; }
    }
}
