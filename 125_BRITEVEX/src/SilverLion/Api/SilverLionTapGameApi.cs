/*
 * Client for the taps game service. The constructor builds one stage server communicator from a
 * configuration path and binds five RPC addresses to it. Each method sends a form-urlencoded
 * UniformRequest through the request conveyor to one of those addresses and returns the
 * deserialized reply. Every call passes RequestExecutionParams(true) and a null fourth argument.
 */
#region using directives

using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SilverLion.Data.Dto;
using System.Threading.Tasks;

#endregion

namespace BRITEVEX.SilverLion.Api
{
    public class SilverLionTapGameApi : ISilverLionTapGameApi
    {
        /// <summary>
        /// Form field names shared by the request builders; changing them changes the fields the
        /// server receives.
        /// </summary>
        private const string GuidKey = "gameId";
        private const string TapsKey = "taps";
        private const string TypeKey = "type";

        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;
        private readonly RpcAddress _playRpcAddress;
        private readonly RpcAddress _rejectPremiumRoundRpcAddress;
        private readonly RpcAddress _finishRpcAddress;
        private readonly RpcAddress _rejectPlayOfferRpcAddress;
        private readonly RpcAddress _previewRpcAddress;

        public SilverLionTapGameApi(IRequestConveyor requestConveyor,
            IServerCommunicatorBuilder communicatorBuilder,
            IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            // All five RPC addresses share this communicator, so they all resolve against the same
            // configured service path.
            var serverCommunicator = communicatorBuilder.Build("stage_data:taps_game_service_path", ServerCommunicatorType.Stage);

            _playRpcAddress = new RpcAddress(serverCommunicator, "play");
            _rejectPremiumRoundRpcAddress = new RpcAddress(serverCommunicator, "rejectPremium");
            _finishRpcAddress = new RpcAddress(serverCommunicator, "finish");
            _rejectPlayOfferRpcAddress = new RpcAddress(serverCommunicator, "rejectPlay");
            _previewRpcAddress = new RpcAddress(serverCommunicator, "preview");
        }

        /// <summary>
        /// Sends the game guid and game type to the play address and returns the play DTO for that
        /// game.
        /// </summary>
        public Task<SilverLionTapGamePlayDto> GetPlayGameDto(string guid, string gameType)
        {
            return _requestConveyor.MakeRequest<SilverLionTapGamePlayDto>(_playRpcAddress,
                () => new UniformRequest()
                        .WithField(GuidKey, guid)
                        .WithField(TypeKey, gameType),
                    new RequestExecutionParams(true),
                null,
                "application/x-www-form-urlencoded");
        }

        /// <summary>
        /// Reports the end of a game with its total tap count. User id and client type are read
        /// from the session inside the factory lambda, so they take whatever values the session
        /// holds when the conveyor builds the body. The client type enum is sent as its integer
        /// value.
        /// </summary>
        public Task<SilverLionTapGameFinishDto> GetFinishGameDto(string guid, int totalTapsCount, string gameType)
        {
            return _requestConveyor.MakeRequest<SilverLionTapGameFinishDto>(_finishRpcAddress,
                () => new UniformRequest()
                    .WithUserIdCamelCase(_gameSession.UserId)
                    .WithField(GuidKey, guid)
                    .WithField(TapsKey, totalTapsCount)
                    .WithField(TypeKey, gameType)
                    .WithField("client_type_id", (int)_gameSession.ClientType),
                new RequestExecutionParams(true),
                null,
                "application/x-www-form-urlencoded");
        }

        /// <summary>
        /// Declines the play offer for a guid; the reply is untyped and is returned unchanged.
        /// </summary>
        public async Task<object> RejectPlay(string guid)
        {
            var result = await _requestConveyor.MakeRequest<object>(_rejectPlayOfferRpcAddress,
                () => new UniformRequest().WithField(GuidKey, guid), new RequestExecutionParams(true),
                null,
                "application/x-www-form-urlencoded");

            return result;
        }

        /// <summary>
        /// Same shape as RejectPlay, but aimed at the rejectPremium address to decline the premium
        /// round for the guid.
        /// </summary>
        public async Task<object> RejectPremiumRound(string guid)
        {
            var result = await _requestConveyor.MakeRequest<object>(_rejectPremiumRoundRpcAddress,
                () => new UniformRequest().WithField(GuidKey, guid), new RequestExecutionParams(true),
                null,
                "application/x-www-form-urlencoded");

            return result;
        }
        
        /// <summary>
        /// Fetches previews of the available games; the request has no fields, and the reply is an
        /// array of preview DTOs.
        /// </summary>
        public Task<SilverLionTapGamePreviewDto[]> GetGamesPreview()
        {
            return _requestConveyor.MakeRequest<SilverLionTapGamePreviewDto[]>(_previewRpcAddress,
                () => new UniformRequest(), new RequestExecutionParams(true),
                null,
                "application/x-www-form-urlencoded");
        }
    }
}
