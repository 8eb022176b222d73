using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Recovery.Dto;
using BRITEVEX.Shared.Common.Model;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.Recovery.API
{
    /// <summary>
    /// Asks the recovery service (stage_data:recovery_service_path) for the player's recoverable types, with the
    /// session's ids in the query. The path is not in the tree and was named to fit.
    /// </summary>
    public class RecoveryApi : IRecoveryApi
    {
        private static readonly RpcAddress GetRecoverableTypesRpc =
            new RpcAddress(ServerCommunicator.RecoveryCommunicator, "recoverableTypes", RequestPlacement.Query, HttpMethod.Get);

        private readonly GameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public RecoveryApi(GameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        public Task<RecoveryDto> GetRecoverableTypes()
        {
            return _requestConveyor.MakeRequest<RecoveryDto>(GetRecoverableTypesRpc,
                () => new UniformRequest()
                    .WithUserIdCamelCase(_gameSession.Session.UserId)
                    .WithSessionIdCamelCase(_gameSession.Session.SessionId)
                    .Fields,
                new RequestExecutionParams(true));
        }
    }
}
