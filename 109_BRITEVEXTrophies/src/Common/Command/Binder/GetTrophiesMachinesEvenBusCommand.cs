/*
 * Answers a bus command with the ids of the machines eligible for trophies. It fetches the
 * machines from the trophies API under two execution strategies and writes the ids into the
 * command Result.
 */
using System.Threading.Tasks;
using Core.Utils;
using EventBus;
using EventBus.Extensions.Commands;
using SF.Common.Utils;
using BRITEVEX.Trophies.Services.Api;

namespace BRITEVEX.Trophies.Common.Command.Binder
{
    public class GetTrophiesMachinesEvenBusCommand : EventBusCommand<object>
    {
        private readonly IExecutionStrategies _executionStrategies;
        private readonly ITrophiesApi _trophiesApi;
        
        public GetTrophiesMachinesEvenBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IExecutionStrategies executionStrategies, ITrophiesApi trophiesApi) : base(responseWithTopic, busService)
        {
            _executionStrategies = executionStrategies;
            _trophiesApi = trophiesApi;
        }

        protected override async Task ProcessCommand(object param)
        {
            // The API call is wrapped first with the recoverable-exception strategy, then with the
            // ApiResponseException strategy, and the result is built and awaited.
            var dto = (
                await Exec.AsyncBlock(
                        () => _trophiesApi.GetMachines())
                    .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                    .With(func =>
                        _executionStrategies.ReturnOnException<ApiCommunication.Exceptions.ApiResponseException,
                            Services.Dto.TrophiesMachinesDto>(func))
                    .Build()
            );

            // A null DTO becomes an empty array, so bus callers receive zero ids instead of null.
            if (dto == null)
            {
                Result = new int[0];
                return;
            }

            Result = dto.machineIds;
        }
    }
}
