/*
 * Server calls for time machine state, reward and payment cancel, each returning a response DTO.
 */
using BRITEVEX.TimeMachine.Api;
using System.Threading.Tasks;

namespace BRITEVEX.TimeMachine.ServerApi
{
    public interface ITimeMachineApi
    {
        Task<TimeMachineResponseDto> GetTimeMachineState(int machineId, bool init);
        Task<TimeMachineRewardResponseDto> Reward(int machineId);
        Task<TimeMachineCancelPaymentResponseDto> CancelPayment(TimeMachinePaymentInfo machineId);
    }
}
