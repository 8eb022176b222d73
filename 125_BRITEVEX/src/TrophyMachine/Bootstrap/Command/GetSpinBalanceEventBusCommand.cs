/*
 * Answers an event-bus request for a spin balance. It takes the string parameter and passes it to
 * the machine API's state request, wrapped in two execution strategies that each fall back to
 * null. It then writes the user's spin count into Result, or 0 when no state comes back.
 */
using System.Threading.Tasks;
using SF.Common.Utils;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.FeatureMachineCommon.Common.Service.Dto;
using BRITEVEX.FeatureMachineCommon.Common.Service.Services;
using ApiCommunication.Exceptions;
using Core.Utils;

namespace BRITEVEX.TrophyMachine.Bootstrap.Command
{
    internal class GetSpinBalanceEventBusCommand : EventBusCommand<string>
    {
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IMachineApi _machineApi;

        public GetSpinBalanceEventBusCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IExecutionStrategies executionStrategies,
            IMachineApi machineApi)
            : base(responseWithTopic, busService)
        {
            _executionStrategies = executionStrategies;
            _machineApi = machineApi;
        }

        protected override async Task ProcessCommand(string param)
        {
            StateDto stateStats =
                await Exec.AsyncBlock(() => _machineApi.ExecuteGetStateRequest(param))
                    .With(func => _executionStrategies.ReturnOnRecoverableException(func, (StateDto)null))
                    .With(func => _executionStrategies.ReturnOnException<ApiResponseException, StateDto>(func, null, null))
                    .Build();

            // A null state covers both a request that one of the strategies caught and a null
            // response, so either way the reported balance is 0.
            if (stateStats == null)
            {
                Result = 0;
                return;
            }

            Result = stateStats.user.spins;
        }
    }
}
