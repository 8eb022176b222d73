/*
 * Sends the time machine's three server calls through the request conveyor, each a POST with its
 * fields in the body. A delegate builds the fields: it starts from the session's user and session
 * ids, then adds the call's own fields. The conveyor reads the answer into the matching response
 * type. Turning answers into models, and handling failure, is done by the service that calls these
 * methods.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.TimeMachine.Api;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.TimeMachine.ServerApi
{
    /// <summary>
    /// The time machine service (stage_data:timemachine_server_path): a machine's state (init on the machine's first
    /// ask), the time travel's reward, and a cancelled payment, each with the session's ids. The paths and field names
    /// are not in the tree and were named to fit.
    /// </summary>
    public class TimeMachineApi : ITimeMachineApi
    {
        /// <summary>
        /// The three addresses share one communicator and differ only in their path. They are
        /// static, so every instance reuses them.
        /// </summary>
        private static readonly RpcAddress StateRpc = new RpcAddress(ServerCommunicator.TimeMachineCommunicator, "state", RequestPlacement.Body, HttpMethod.Post);
        private static readonly RpcAddress RewardRpc = new RpcAddress(ServerCommunicator.TimeMachineCommunicator, "reward", RequestPlacement.Body, HttpMethod.Post);
        private static readonly RpcAddress CancelPaymentRpc = new RpcAddress(ServerCommunicator.TimeMachineCommunicator, "cancelPayment", RequestPlacement.Body, HttpMethod.Post);

        private readonly GameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public TimeMachineApi(GameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        public Task<TimeMachineResponseDto> GetTimeMachineState(int machineId, bool init)
        {
            // The fields are passed as a delegate, so the session ids are read only when the
            // conveyor invokes it, not when this method is called. The init flag goes to the
            // server exactly as given.
            return _requestConveyor.MakeRequest<TimeMachineResponseDto>(StateRpc,
                () => Request().WithField("machineId", machineId).WithField("init", init).Fields,
                new RequestExecutionParams(true));
        }

        public Task<TimeMachineRewardResponseDto> Reward(int machineId)
        {
            return _requestConveyor.MakeRequest<TimeMachineRewardResponseDto>(RewardRpc,
                () => Request().WithField("machineId", machineId).Fields,
                new RequestExecutionParams(true));
        }

        public Task<TimeMachineCancelPaymentResponseDto> CancelPayment(TimeMachinePaymentInfo machineId)
        {
            return _requestConveyor.MakeRequest<TimeMachineCancelPaymentResponseDto>(CancelPaymentRpc,
                () => Request().WithField("paymentInfo", machineId).Fields,
                new RequestExecutionParams(true));
        }

        /// <summary>
        /// Each call starts from a new request, so no field carries over from one call to another.
        /// </summary>
        private UniformRequest Request() =>
            new UniformRequest()
                .WithUserIdCamelCase(_gameSession.Session.UserId)
                .WithSessionIdCamelCase(_gameSession.Session.SessionId);
    }
}
