// Stand-in written from the program's callers: BRITEVEX.TimeMachine.Api.TimeMachineRewardModel is used here but not held by this program.

namespace BRITEVEX.TimeMachine.Api
{
    public partial class TimeMachineRewardModel
    {
        public virtual dynamic RewardValue { get; set; }
    }
}
