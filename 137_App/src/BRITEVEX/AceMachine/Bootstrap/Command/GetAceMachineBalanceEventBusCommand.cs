// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine.
using System.Threading.Tasks;
using SF.Common.Utils;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.AceMachine.Common.Service.Services;
using BRITEVEX.FeatureMachineCommon.Common.Service.Dto;
using ApiCommunication.Exceptions;
using Core.Utils;

namespace BRITEVEX.AceMachine.Bootstrap.Command
{
    /// <summary>Answers the album's spin balance (0 when the machine service cannot be had).</summary>
    internal class GetAceMachineBalanceEventBusCommand : EventBusCommand<int>
    {
        /// <summary>
        /// Used to turn the balance request's failures into a null state instead of an exception.
        /// </summary>
        private readonly IExecutionStrategies _executionStrategies;
        /// <summary>
        /// Resolved from the parent container, where it is held per "Authenticated" scope.
        /// </summary>
        private readonly IAceMachineApi _api;

        public GetAceMachineBalanceEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
            IExecutionStrategies executionStrategies, IAceMachineApi api)
            : base(responseWithTopic, busService)
        {
            _executionStrategies = executionStrategies;
            _api = api;
        }

        /// <summary>
        /// The bus request's payload is the album id whose spin balance is asked for.
        /// </summary>
        protected override async Task ProcessCommand(int albumId)
        {
            // One wrapper returns null on recoverable exceptions and the other returns null on
            // ApiResponseException. Any other exception propagates out of the await.
            var state = await Exec.AsyncBlock(() => _api.ExecuteGetStateRequest(albumId))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (StateDto)null))
                .With(func => _executionStrategies.ReturnOnException<ApiResponseException, StateDto>(func, null, null))
                .Build();
            // A missing state, user or spin count answers 0. A state whose user has 5 spins
            // answers 5.
            Result = state?.user?.spins ?? 0;
        }
    }
}
