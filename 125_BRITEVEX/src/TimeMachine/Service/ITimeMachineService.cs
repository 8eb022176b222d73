/*
 * Time machine service returning models and a bool; init defaults to false, so most callers may
 * omit it.
 */
using System.Threading.Tasks;
using BRITEVEX.TimeMachine.Api;

namespace BRITEVEX.TimeMachine.Service
{
    public interface ITimeMachineService
    {
        Task<TimeMachineModel> GetTimeMachineState(int machineId, bool init = false);
        Task<TimeMachineRewardModel> Reward(int machineId);
        Task<bool> CancelPayment(TimeMachinePaymentInfo paymentInfo);
    }
}
