// Stand-in written from the program's callers: BRITEVEX.ContributiveBonus.Api.JackpotStageDataModel is used here but not held by this program.

namespace BRITEVEX.ContributiveBonus.Api
{
    public partial class JackpotStageDataModel
    {
        public virtual dynamic CurrentData { get; set; }
        public virtual bool IsStageModelChanged { get; set; }
        public virtual double StageReward { get; set; }
        public virtual void SetJackpotStageData(dynamic data) { }
        public virtual void SetJackpotStageReward(double reward) { }
        public virtual void UpdateJackpotStageData(global::BRITEVEX.ContributiveBonus.Api.JackpotStageData arg0) { }
        public virtual dynamic UpdatedData { get; set; }
    }
}
