using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Contracts.Session;
using BRITEVEX.RestoreYourBalance.Model;
using BRITEVEX.RestoreYourBalance.Tracking;
using Core.Http;
using Newtonsoft.Json;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.RestoreYourBalance.API
{
    /// <summary>
    /// The restore-your-balance service (stage_data:ryb_service_path): POST offer/decline (the offer and the decline
    /// reason's number) and POST offer/buy (the offer, its page option and the store purchase's values as JSON, which the
    /// service verifies before it restores the balance).
    /// </summary>
    public class RestoreYourBalanceApi : IRestoreYourBalanceApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;

        public RestoreYourBalanceApi(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        public Task<object> SendDeclineOffer(RestoreYourBalanceModel model, OfferDeclineReason declineReason) =>
            _requestConveyor.MakeRequest<object>(
                new RpcAddress(ServerCommunicator.RestoreYourBalance, "offer/decline", RequestPlacement.Body, HttpMethod.Post),
                () => new UniformRequest()
                    .WithUserIdUnderscore(_gameSession.UserId)
                    .WithSessionIdUnderscore(_gameSession.SessionId)
                    .WithField("offer_uuid", model.offerUuid)
                    .WithField("decline_reason", (int)declineReason)
                    .Fields,
                new RequestExecutionParams(false));

        public Task<RestoreYourBalanceBuyResponse> BuyOffer(RestoreYourBalanceModel model, long pageAttributeId, IDictionary<string, string> purchase) =>
            _requestConveyor.MakeRequest<RestoreYourBalanceBuyResponse>(
                new RpcAddress(ServerCommunicator.RestoreYourBalance, "offer/buy", RequestPlacement.Body, HttpMethod.Post),
                () => new UniformRequest()
                    .WithUserIdUnderscore(_gameSession.UserId)
                    .WithSessionIdUnderscore(_gameSession.SessionId)
                    .WithField("offer_uuid", model.offerUuid)
                    .WithField("page_attribute_id", pageAttributeId)
                    .WithField("purchase", JsonConvert.SerializeObject(purchase))
                    .Fields,
                new RequestExecutionParams(false));
    }

    /// <summary>The service's answer to a bought offer: "OK" once it verified the purchase and restored the balance.</summary>
    public class RestoreYourBalanceBuyResponse
    {
        public string result;
    }
}
