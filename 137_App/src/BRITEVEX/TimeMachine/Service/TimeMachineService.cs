/*
 * Turns the time machine API's answers into models, and routes every call through one wrapper. The
 * wrapper runs the call under the execution strategy that returns null on a recoverable exception.
 * A null answer publishes the feature's unavailable event, and each public method then falls back:
 * to a state whose IsValid is false, to a reward of zero, or to false for the cancellation.
 */
using System.Threading.Tasks;
using BRITEVEX.TimeMachine.Api;
using BRITEVEX.TimeMachine.ServerApi;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using SF.Common.Utils;

namespace BRITEVEX.TimeMachine.Service
{
    /// <summary>
    /// The time machine's server calls as models. A failed call tells the feature (its "ServiceUnavailable", on which
    /// the popup closes and the slot shows its error) and gives an invalid state, no reward, or no cancellation.
    /// </summary>
    public class TimeMachineService : ITimeMachineService
    {
        private readonly ITimeMachineApi _api;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IEventBusService _eventBusService;

        public TimeMachineService(ITimeMachineApi api, IExecutionStrategies executionStrategies, IEventBusService eventBusService)
        {
            _api = api;
            _executionStrategies = executionStrategies;
            _eventBusService = eventBusService;
        }

        public async Task<TimeMachineModel> GetTimeMachineState(int machineId, bool init = false)
        {
            var dto = await Call(() => _api.GetTimeMachineState(machineId, init));
            // This returns a new model with IsValid false and all numbers zero. Only a model built
            // from an answer is valid.
            if (dto == null)
                return new TimeMachineModel();
            // TimerCurrent becomes a TimeSpan made from milliseconds, while TimerInterval stays a
            // raw millisecond count. For example, 90000 ms gives a TimerCurrent of 1 minute 30
            // seconds.
            return new TimeMachineModel
            {
                IsValid = true,
                BatteryProgress = dto.batteryProgress,
                BatterySize = dto.batterySize,
                TimerCurrent = System.TimeSpan.FromMilliseconds(dto.timerCurrent),
                TimerInterval = dto.timerInterval,
                SavedWinAmount = dto.savedWinAmount
            };
        }

        public async Task<TimeMachineRewardModel> Reward(int machineId)
        {
            var dto = await Call(() => _api.Reward(machineId));
            return new TimeMachineRewardModel { RewardValue = dto?.rewardValue ?? 0 };
        }

        public async Task<bool> CancelPayment(TimeMachinePaymentInfo paymentInfo)
        {
            var dto = await Call(() => _api.CancelPayment(paymentInfo));
            return dto?.cancelled ?? false;
        }

        private async Task<T> Call<T>(System.Func<Task<T>> call) where T : class
        {
            var dto = await Exec.AsyncBlock(call)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null as T))
                .Build();
            // Any null answer raises the event once for that call, whether it came from a
            // recoverable exception or otherwise.
            if (dto == null)
                _eventBusService.PublishSimple("BRITEVEX.TimeMachine", "ServiceUnavailable");
            return dto;
        }
    }
}
