/*
 * Fetches the list of unlockable features from the server for the current session. GetFeatures
 * builds an RPC address and a factory for the request fields, which carry the session's user and
 * session ids. It hands both to the request conveyor and returns the parsed UnlockFeatureDto
 * array.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Api;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.UnlockFeature.Model.Dto;

namespace BRITEVEX.UnlockFeature.Api
{
    public interface IUnlockFeaturesApi
    {
         Task<UnlockFeatureDto[]> GetFeatures();
    }

    public class UnlockFeaturesApi : IUnlockFeaturesApi
    {
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IServerCommunicatorBuilder _serverCommunicatorBuilder;

        public UnlockFeaturesApi(IGameSession gameSession, IRequestConveyor requestConveyor, IServerCommunicatorBuilder serverCommunicatorBuilder)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            _serverCommunicatorBuilder = serverCommunicatorBuilder;
        }

        public async Task<UnlockFeatureDto[]> GetFeatures()
        {
            // The address pairs a generic communicator, built for the level-up server path key,
            // with the "features" method name.
            var rpcAddress = new RpcAddress(
                _serverCommunicatorBuilder.Build("stage_data:level_up_server_path", ServerCommunicatorType.Generic),
                "features");
            // Passed as a delegate, so the user and session ids are read from the session whenever
            // the conveyor invokes it.
            object Builder() => new UniformRequest().WithUserIdUnderscore(_gameSession.UserId).WithSessionIdUnderscore(_gameSession.SessionId).Fields;
            // ConfigureAwait(false) lets the result continue on whatever thread the request
            // completed on.
            return await _requestConveyor.MakeRequest<UnlockFeatureDto[]>(rpcAddress, Builder).ConfigureAwait(false);
        }
    }
}
