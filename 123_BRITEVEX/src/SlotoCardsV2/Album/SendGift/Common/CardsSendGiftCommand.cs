/*
 * Sends a gift-card request to the collectibles server through the request conveyor. The explicit
 * ICollectiblesApi member forwards to the same method without an iteration. The constructor picks
 * the server path key once from the storage-service feature flag. The same flag, checked on each
 * call, decides whether the iteration field is added.
 */
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.SocialNetwork;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Common
{
    internal class CardsSendGiftCommand: ICardsSendGiftCommand, BRITEVEX.SlotoCards.API.API.ICollectiblesApi
    {
        private const string Iteration = "iteration";
        
        private readonly IGameSession _gameSession;
        private readonly ISocialNetworkProfileProvider _socialNetworkProfileProvider;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IServerCommunicator _communicator;
        private readonly IFeatureProvider _featureProvider;

        public CardsSendGiftCommand(IGameSession gameSession,
            ISocialNetworkProfileProvider socialNetworkProfileProvider,
            IRequestConveyor requestConveyor,
            IServerCommunicatorBuilder communicatorBuilder,
            IFeatureProvider featureProvider)
        {
            _gameSession = gameSession;
            _socialNetworkProfileProvider = socialNetworkProfileProvider;
            _requestConveyor = requestConveyor;
            _featureProvider = featureProvider;
            // The path is fixed at construction; toggling the feature later changes the iteration
            // field but not the server address.
            var addressKeyPath =
                _featureProvider.IsFeatureIdEnabled(GameFeatureString.CollectiblesStorageService)
                    ? "stage_data:collectibles_storage_service_path"
                    : "stage_data:collectibles_server_path";
            _communicator = communicatorBuilder.Build(addressKeyPath);
        }

        public Task GiftCard(string receiver, int[] cardIds, int? iteration = null)
        {
            var request = new UniformRequest()
                .WithUserIdUnderscore(_gameSession.UserId)
                .WithSessionIdUnderscore(_gameSession.SessionId)
                .WithField("first_name", _socialNetworkProfileProvider.NetworkProfile.FirstName)
                .WithField("last_name", _socialNetworkProfileProvider.NetworkProfile.LastName)
                .WithField("receiver_user_sn", receiver)
                .WithField("card_ids", cardIds != null ? string.Join(",", cardIds) : null);
            
            // The iteration field may still carry null, as it always does for calls through the
            // explicit interface.
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.CollectiblesStorageService))
            {
                request = request.WithField(Iteration, iteration);
            }
            
            var rpcAddress = new RpcAddress(_communicator, "giftCard", Core.Http.RequestPlacement.frd)
                .WithExpectNullData();
            
            // The request is signed, the fields are supplied through a callback, and the address
            // expects no response data.
            return _requestConveyor.MakeRequestSafe<object>(
                rpcAddress,
                () => request.Fields,
                new RequestExecutionParams(useSignedRequests: true));
        }

        Task BRITEVEX.SlotoCards.API.API.ICollectiblesApi.GiftCard(string receiverId, int[] cardIds) => GiftCard(receiverId, cardIds);
    }
}
