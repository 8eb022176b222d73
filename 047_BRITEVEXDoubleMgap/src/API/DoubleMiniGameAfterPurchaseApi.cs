/*
 * Wraps the four after-purchase mini-game server calls behind IDoubleMiniGameAfterPurchaseApi.
 * Each method builds a deferred request factory that reads the user and session ids from the
 * shared GameSession and adds one method-specific field. It then hands that factory and a fixed
 * RpcAddress to the request conveyor, which returns the typed task. All four addresses use the
 * MiniGameAfterPurchase communicator with data-form placement. The class keeps no state beyond its
 * two injected dependencies, so the calls may be made in any order.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.DoubleMgap.Model;
using BRITEVEX.Shared.Common.Model;

namespace BRITEVEX.DoubleMgap.API
{
    public class DoubleMiniGameAfterPurchaseApi : IDoubleMiniGameAfterPurchaseApi
    {
        #region Constants

        /// <summary>
        /// State lookup and spin share the "game/spin" path. This address leaves the HTTP method to
        /// the RpcAddress default, while SpinRpc passes HttpMethod.Put, so only the method tells
        /// the two calls apart.
        /// </summary>
        private static readonly RpcAddress GetStateRpc = new RpcAddress(
            ServerCommunicator.MiniGameAfterPurchase, "game/spin",
            requestPlacement: RequestPlacement.DataForm);

        private static readonly RpcAddress GetMultipliersRpc = new RpcAddress(
            ServerCommunicator.MiniGameAfterPurchase, "game/multipliers",
            requestPlacement: RequestPlacement.DataForm);

        private static readonly RpcAddress SpinRpc = new RpcAddress(
            ServerCommunicator.MiniGameAfterPurchase, "game/spin", RequestPlacement.DataForm, HttpMethod.Put);

        /// <summary>
        /// WithExpectNullData marks a reply with no payload. CancelPurchase pairs it with an object
        /// result, so callers only await completion.
        /// </summary>
        private static readonly RpcAddress CancelPurchaseRpc = new RpcAddress(
            ServerCommunicator.MiniGameAfterPurchase, "purchase/disable", RequestPlacement.DataForm,
            HttpMethod.Put).WithExpectNullData();

        #endregion

        private readonly GameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public DoubleMiniGameAfterPurchaseApi(GameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        public Task<DoubleGetStateResult> GetState(double miniGameId)
        {
            // The conveyor invokes this lambda, so UserId and SessionId are read whenever it runs
            // rather than captured when GetState is called. The id is sent as double.ToString()
            // text in the current culture, e.g. 42 becomes "42".
            Func<object> getRequest = () => new UniformRequest()
                                                    .WithUserIdCamelCase(_gameSession.Session.UserId)
                                                    .WithSessionIdCamelCase(_gameSession.Session.SessionId)
                                                    .WithField("miniGameId",
                                                        miniGameId.ToString()).Fields;

            return _requestConveyor.MakeRequest<DoubleGetStateResult>(GetStateRpc, getRequest,
                                       new RequestExecutionParams(true), field: null);
        }

        public Task<DoubleGetMultipliersResult> GetMultipliers()
        {
            // Sends only the user and session ids; the multipliers call takes no mini-game id.
            Func<object> getRequest = () => new UniformRequest()
                                                    .WithUserIdCamelCase(_gameSession.Session.UserId)
                                                    .WithSessionIdCamelCase(_gameSession.Session.SessionId).Fields;

            return _requestConveyor.MakeRequest<DoubleGetMultipliersResult>(GetMultipliersRpc, getRequest,
                                       new RequestExecutionParams(true), field: null);
        }

        public Task<DoubleSpinResult> Spin(double miniGameId)
        {
            Func<object> getRequest = () => new UniformRequest()
                                                    .WithUserIdCamelCase(_gameSession.Session.UserId)
                                                    .WithSessionIdCamelCase(_gameSession.Session.SessionId)
                                                    .WithField("miniGameId",
                                                        miniGameId.ToString()).Fields;

            return _requestConveyor.MakeRequest<DoubleSpinResult>(SpinRpc, getRequest, new RequestExecutionParams(true),
                field: null);
        }


        public Task CancelPurchase(double sourceTransactionTicket)
        {
            // The ticket travels as double text under "sourceTransactionTicket".
            Func<object> getRequest = () => new UniformRequest()
                                                    .WithUserIdCamelCase(_gameSession.Session.UserId)
                                                    .WithSessionIdCamelCase(_gameSession.Session.SessionId)
                                                    .WithField("sourceTransactionTicket",
                                                        sourceTransactionTicket.ToString()).Fields;

            return _requestConveyor.MakeRequest<object>(CancelPurchaseRpc, getRequest, new RequestExecutionParams(true),
                field: null);
        }
    }
}
