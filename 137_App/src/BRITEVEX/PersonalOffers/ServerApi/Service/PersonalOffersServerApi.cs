using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Contracts.Session;
using BRITEVEX.PersonalOffers.API.Requests;
using BRITEVEX.PersonalOffers.ServerApi.Dto;
using Core.Http;
using Newtonsoft.Json;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.PersonalOffers.ServerApi.Service
{
    /// <summary>
    /// The personal offers service: POST offers/trigger (the session's user and the trigger id; the answer is whether a
    /// new offer was made and the active offers) and POST offers/buy (the offer, its page option and the store purchase's
    /// values as JSON, which the service verifies before it grants the offer).
    /// </summary>
    public class PersonalOffersServerApi : IPersonalOffersServerApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;

        public PersonalOffersServerApi(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        public Task<PersonalOffersResponseDto> Trigger(PersonalOfferTriggerRequest request) =>
            _requestConveyor.MakeRequest<PersonalOffersResponseDto>(
                new RpcAddress(ServerCommunicator.PersonalOffers, "offers/trigger", RequestPlacement.Body, HttpMethod.Post),
                () => new UniformRequest()
                    .WithUserIdUnderscore(_gameSession.UserId)
                    .WithSessionIdUnderscore(_gameSession.SessionId)
                    .WithField("trigger_id", request.TriggerId)
                    .Fields,
                new RequestExecutionParams(false));

        public Task<PersonalOfferBuyResponseDto> Buy(PersonalOfferBuyRequest request) =>
            _requestConveyor.MakeRequest<PersonalOfferBuyResponseDto>(
                new RpcAddress(ServerCommunicator.PersonalOffers, "offers/buy", RequestPlacement.Body, HttpMethod.Post),
                () => new UniformRequest()
                    .WithUserIdUnderscore(_gameSession.UserId)
                    .WithSessionIdUnderscore(_gameSession.SessionId)
                    .WithField("offer_id", request.OfferId)
                    .WithField("page_attribute_id", request.PageAttributeId)
                    .WithField("purchase", JsonConvert.SerializeObject(request.Purchase))
                    .Fields,
                new RequestExecutionParams(false));
    }
}
