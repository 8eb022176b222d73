using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.ChoosePromo.API.Dto;
using BRITEVEX.Contracts.Session;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.ChoosePromo.API.Api
{
    /// <summary>
    /// The poll service (stage_data:choose_your_promo_service_path) for the session's player: a poll by id, the vote
    /// (the chosen option ids, empty when skipped or left to the server) with its source, and the polls assigned to the
    /// player. A failed call reaches the caller as an AppException. The paths are not in the tree and were named to fit.
    /// </summary>
    public class ChoosePromoApi : IChoosePromoApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;

        public ChoosePromoApi(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        public Task<PollConfigDto> GetPoll(string pollId)
        {
            return _requestConveyor.MakeRequest<PollConfigDto>(
                new RpcAddress(ServerCommunicator.ChoosePromo, $"polls/{pollId}", RequestPlacement.Query, HttpMethod.Get),
                () => SessionFields().Fields,
                new RequestExecutionParams(true));
        }

        public Task<PollPostResponseDto> PostPoll(string pollId, ChoosePromoSourceTrigger sourceTrigger, long sourceId, ChoosePromoSourceType sourceType, string[] choices)
        {
            return _requestConveyor.MakeRequest<PollPostResponseDto>(
                new RpcAddress(ServerCommunicator.ChoosePromo, $"polls/{pollId}/vote", RequestPlacement.Body, HttpMethod.Post),
                () => SessionFields()
                    .WithField("choices", choices)
                    .WithField("sourceTrigger", sourceTrigger.ToString())
                    .WithField("sourceId", sourceId)
                    .WithField("sourceType", sourceType.ToString())
                    .Fields,
                new RequestExecutionParams(false));
        }

        public Task<PollConfigDto[]> GetAssigned()
        {
            return _requestConveyor.MakeRequest<PollConfigDto[]>(
                new RpcAddress(ServerCommunicator.ChoosePromo, "polls/assigned", RequestPlacement.Query, HttpMethod.Get),
                () => SessionFields().Fields,
                new RequestExecutionParams(true));
        }

        private UniformRequest SessionFields() =>
            new UniformRequest()
                .WithUserIdCamelCase(_gameSession.UserId)
                .WithSessionIdCamelCase(_gameSession.SessionId);
    }
}
