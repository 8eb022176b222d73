// Written from the program's callers: the time machine service's answers (BRITEVEX.TimeMachine.Api's
// TimeMachineResponseDto, TimeMachineRewardResponseDto and TimeMachineCancelPaymentResponseDto), which ITimeMachineApi
// returns and no part holds. Their fields are the models' values; the names are not in the tree and were chosen here.
namespace BRITEVEX.TimeMachine.Api
{
    public class TimeMachineResponseDto
    {
        public int batteryProgress;
        public int batterySize;
        /// <summary>Milliseconds left to the next charge.</summary>
        public long timerCurrent;
        /// <summary>Milliseconds from one charge to the next.</summary>
        public long timerInterval;
        public double savedWinAmount;
    }

    public class TimeMachineRewardResponseDto
    {
        public double rewardValue;
    }

    public class TimeMachineCancelPaymentResponseDto
    {
        public bool cancelled;
    }
}
