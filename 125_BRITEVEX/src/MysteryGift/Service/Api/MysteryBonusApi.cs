/*
 * Wraps three remote calls of the mystery bonus service: listing available bonuses, playing a
 * bonus at a chosen index, and fetching bonus settings. The constructor builds one server
 * communicator from a configuration key and binds each call to its own RpcAddress on it. Each
 * method hands the request conveyor its RpcAddress, a request factory and execution parameters,
 * and returns the conveyor's task typed to the expected response DTO. The factories read user and
 * session ids from the game session.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.MysteryGift.API.Service.Dto;
using BRITEVEX.MysteryGift.Service.Dto;

namespace BRITEVEX.MysteryGift.Service.Api
{
    public class MysteryBonusApi : IMysteryBonusApi
    {
        private readonly RpcAddress _getBonusesRpc;
        private readonly RpcAddress _playBonusRpc;
        private readonly RpcAddress _getBonusSettingsRpc;
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public MysteryBonusApi(IGameSession gameSession, IRequestConveyor requestConveyor, IServerCommunicatorBuilder builder)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;

            // All three RPCs share this communicator, so they go to the same configured service
            // path.
            var communicator = builder.Build("stage_data:mystery_bonus_service_path", ServerCommunicatorType.AchievementsProgress);
            _getBonusesRpc = new RpcAddress(communicator, "getAvailableBonuses");
            // Only play sets POST; the other two keep the RpcAddress default method.
            _playBonusRpc = new RpcAddress(communicator, "play", httpMethod: HttpMethod.Post);
            _getBonusSettingsRpc = new RpcAddress(communicator, "settings");
        }

        public Task<List<MysteryBonusDto>> GetAvailableBonuses()
        {
            object RequestFactory() => new UniformRequest().WithUserIdCamelCase(_gameSession.UserId).WithSessionIdCamelCase(_gameSession.SessionId).Fields;
            return _requestConveyor.MakeRequest<List<MysteryBonusDto>>(_getBonusesRpc, RequestFactory, new RequestExecutionParams(true));
        }

        public Task<PlayMysteryBonusResponseDto> PlayMysteryBonus(int chosenIndex)
        {
            // Being a local function, the factory reads the user and session ids when the conveyor
            // invokes it, not when this method is called; chosenIndex is captured and sent as the
            // field chosenIndex.
            object RequestFactory() => new UniformRequest()
                .WithUserIdCamelCase(_gameSession.UserId)
                .WithSessionIdCamelCase(_gameSession.SessionId)
                .WithField("chosenIndex", chosenIndex);

            return _requestConveyor.MakeRequest<PlayMysteryBonusResponseDto>(_playBonusRpc, RequestFactory, new RequestExecutionParams(false));
        }

        public Task<MysteryGiftBonusSettingsDto> GetMysteryBonusSettings()
        {
            object RequestFactory() => new UniformRequest().WithUserIdCamelCase(_gameSession.UserId).WithSessionIdCamelCase(_gameSession.SessionId);
            return _requestConveyor.MakeRequest<MysteryGiftBonusSettingsDto>(_getBonusSettingsRpc, RequestFactory, new RequestExecutionParams(false));
        }

    }
}
