/*
 * Client for the coupon server's create, collect, user stats, send and collect-all endpoints. Each
 * public method defines a local request factory that builds form fields from the current game
 * session and its own arguments, then passes it with a fixed RPC address to the request conveyor.
 * Create and collect use a communicator built from the "stage_data:coupon_server_path" setting,
 * while stats, send and collect-all use ServerCommunicator.Coupon. Every request sets
 * okResponseOnError to true. The three MakeRequestSafe callers return response.Data,
 * CreateSharingCoupon returns the conveyor's task directly, and SendCoupons discards the result.
 */
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.API.Infra.Model.Response;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.Env;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.SocialNetwork;
using BRITEVEX.GiftCoupons.API.Dto;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.GiftCoupons.Dto;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BRITEVEX.GiftCoupons.API
{
    public class GiftCouponApi : IGiftCouponApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;
        private readonly ISocialNetworkProfileProvider _networkProfileProvider;
        private readonly IDeviceInfo _deviceInfo;

        /// <summary>
        /// All five addresses are fixed in the constructor and reused for every request made
        /// through this instance.
        /// </summary>
        private readonly RpcAddress _createRpc;
        private readonly RpcAddress _collectRpc;
        private readonly RpcAddress _getUserStatsRpc;
        private readonly RpcAddress _sendGiftRpc;
        private readonly RpcAddress _collectAllGiftsRpc;

        public GiftCouponApi(
            IRequestConveyor requestConveyor,
            IGameSession gameSession,
            ISocialNetworkProfileProvider networkProfileProvider,
            IServerCommunicatorBuilder communicatorBuilder,
            IDeviceInfo deviceInfo)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            _networkProfileProvider = networkProfileProvider;
            _deviceInfo = deviceInfo;

            // The staging communicator is built once here and shared by the create and collect
            // addresses only.
            var serverCommunicator = communicatorBuilder.Build("stage_data:coupon_server_path", ServerCommunicatorType.Staging);

            _createRpc = new RpcAddress(serverCommunicator, "coupons/shared/create", RequestPlacement.Prod);
            _collectRpc = new RpcAddress(serverCommunicator, "coupons/collect", RequestPlacement.Prod);

            _getUserStatsRpc = new RpcAddress(ServerCommunicator.Coupon, "coupons/userStats", RequestPlacement.Prod);
            _sendGiftRpc = new RpcAddress(ServerCommunicator.Coupon, "coupons/createSend", RequestPlacement.Prod);
            _collectAllGiftsRpc = new RpcAddress(ServerCommunicator.Coupon, "coupons/collectAll", RequestPlacement.Prod);
        }

        public Task<GiftCouponDto> CreateSharingCoupon(string evidenceToken)
        {
            // The field values are read when the conveyor invokes this local function, not when
            // CreateSharingCoupon is called, so the session ids and profile names reflect state at
            // that moment.
            object RequestFactory()
            {
                var fields = new UniformRequest()
                    .WithUserIdCamelCase(_gameSession.UserId)
                    .WithSessionIdCamelCase(_gameSession.SessionId)
                    .WithField("firstName", _networkProfileProvider.NetworkProfile.FirstName)
                    .WithField("lastName", _networkProfileProvider.NetworkProfile.LastName)
                    .WithField("evidenceToken", evidenceToken)
                    .WithField("okResponseOnError", true);

                return fields;
            }

            // The conveyor's task is returned without awaiting, so faults surface to whoever
            // awaits the returned task.
            return _requestConveyor.MakeRequest<GiftCouponDto>(_createRpc, RequestFactory,
                new RequestExecutionParams(false),
                contentType: "application/x-www-form-urlencoded");
        }

        public async Task<GiftCouponCollectedDto> CollectGift(string token)
        {
            object RequestFactory()
            {
                var fields = new UniformRequest()
                    .WithUserIdCamelCase(_gameSession.UserId)
                    .WithSessionIdCamelCase(_gameSession.SessionId)
                    .WithField("token", token)
                    .WithField("okResponseOnError", true);

                return fields;
            }

            // MakeRequestSafe is given the registry's ignorable codes (-705). Unlike the create
            // call, no content type is passed here.
            var response = await _requestConveyor.MakeRequestSafe<GiftCouponCollectedDto>(_collectRpc, RequestFactory,
                new RequestExecutionParams(false),
                GiftCouponErrorRegistry.IgnorableErrorCodes);

            return response.Data;
        }

        public async Task<CollectAllCouponsDto> CollectAllCoupons()
        {
            object RequestFactory()
            {
                // Both camelCase and underscore forms of the session and user ids are sent. This
                // factory returns the Fields collection rather than the UniformRequest itself,
                // unlike the other factories.
                var fields = new UniformRequest()
                    .WithSessionIdCamelCase(_gameSession.SessionId)
                    .WithSessionIdUnderscore(_gameSession.SessionId)
                    .WithUserIdCamelCase(_gameSession.UserId)
                    .WithUserIdUnderscore(_gameSession.UserId)
                    .WithField("okResponseOnError", true).Fields;

                return fields;
            }

            var response = await _requestConveyor.MakeRequestSafe<CollectAllCouponsDto>(_collectAllGiftsRpc, RequestFactory,
                new RequestExecutionParams(true),
                GiftCouponErrorRegistry.IgnorableErrorCodes);

            return response.Data;
        }

        public async Task<CouponUserStatsResponse> GetUserCouponStats()
        {
            object RequestFactory()
            {
                // The user id is sent only in underscore form, alongside the social network id,
                // the app version and the client type cast to its integer value.
                var fields = new UniformRequest()
                     .WithUserIdUnderscore(_gameSession.UserId)
                     .WithUserSnIdCamelCase(_gameSession.UserSnId)
                     .WithSessionIdCamelCase(_gameSession.SessionId)
                     .WithField("version", _deviceInfo.ApplicationVersion)
                     .WithField("client_type_id", (int)_gameSession.ClientType)
                     .WithField("okResponseOnError", true);

                return fields;
            }

            // No ignorable error codes are passed for the stats call, unlike the two collect
            // calls.
            var response = await _requestConveyor.MakeRequestSafe<CouponUserStatsResponse>(_getUserStatsRpc, RequestFactory,
                new RequestExecutionParams(true),
                contentType: "application/x-www-form-urlencoded");

            return response.Data;
        }

        public async Task SendCoupons(CouponType giftType, string firstName, string lastName, IEnumerable<string> receiversId)
        {
            object RequestFactory()
            {
                return new UniformRequest()
                    .WithUserIdCamelCase(_gameSession.UserId)
                    .WithSessionIdCamelCase(_gameSession.SessionId)
                    .WithField("firstName", firstName)
                    .WithField("lastName", lastName)
                    .WithField("typeId", (int)giftType)
                    .WithField("receiver", string.Join(",", receiversId))
                    .WithField("okResponseOnError", true);
            }

            // The response is typed as object and ignored, but it is awaited, so a faulted request
            // rethrows from SendCoupons.
            await _requestConveyor.MakeRequest<object>(_sendGiftRpc, RequestFactory, new RequestExecutionParams(false), contentType: "application/x-www-form-urlencoded");
        }
    }
}
