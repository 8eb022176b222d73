/*
 * Starts a new album round on the server with one POST to recompletion/album/{albumId}/next. The
 * request goes through the request conveyor and carries the user and session ids from the game
 * session. The communicator is built once in the constructor with a user-session type, and each
 * call reuses it.
 */
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using Monosyne;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2.Popup.Service
{
    internal class RestartAlbumService : IRestartAlbumService
    {
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly ApiCommunication.API.Infra.Communicators.IServerCommunicator _communicator;

        public RestartAlbumService(
            IGameSession gameSession,
            IRequestConveyor requestConveyor,
            IServerCommunicatorBuilder serverCommunicatorBuilder)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            _communicator = serverCommunicatorBuilder.Build("stage_data:collectibles_storage_service_path", ServerCommunicatorType.WithUserSession);
        }

        public async Task<Unit> StartNewAlbumRound(int albumId)
        {
            // The route is placed in the path and the response is expected to carry null data, so
            // success returns no payload.
            var request = new RpcAddress(_communicator, $"recompletion/album/{albumId}/next", RequestPlacement.Path, HttpMethod.POST)
                .WithExpectNullData();

            // With throwError set, a failed request surfaces as an exception for the caller's
            // Catch to handle.
            await _requestConveyor.MakeRequest<object>(
                    request, () => new UniformRequest()
                        .WithUserIdCamelCase(_gameSession.UserId)
                        .WithSessionIdCamelCase(_gameSession.SessionId)
                        .Fields,
                    new RequestExecutionParams(useSession:true, throwError: true))
                .ConfigureAwait(false);

            return Unit.Nothing;
        }
    }
}
