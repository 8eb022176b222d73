// Written from the program's callers: BRITEVEX.TimeMachine.Api.TimeMachineRewardModel is used here but not held by this program.
// The coins a time travel gave back (the saved win), as the slot adds them to the balance.
namespace BRITEVEX.TimeMachine.Api
{
    public class TimeMachineRewardModel
    {
        public double RewardValue { get; set; }
    }
}
