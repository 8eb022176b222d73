/*
 * Sends second currency requests to the server: balance lookups and purchases. The constructor
 * builds one communicator from a configuration key and binds two RPC addresses to it. Each call
 * builds a field map carrying the session's user and session ids and hands it to the request
 * conveyor, which returns the reply as the given DTO type.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.API.Infra.Requests.Data;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SecondCurrency.Interface;
using BRITEVEX.SecondCurrency.Model.Dto;

namespace BRITEVEX.SecondCurrency.API
{
    public class SecondCurrencyApi : ISecondCurrencyApi
    {
        /// <summary>
        /// Field name under which the requested currency ids are sent in the balance request.
        /// </summary>
        private const string CurrencyIds = "currencyIds";

        private readonly RpcAddress _getSecondCurrencyBalanceByIdRpc;
        private readonly RpcAddress _purchaseRpc;
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public SecondCurrencyApi(
            IGameSession gameSession,
            IRequestConveyor requestConveyor,
            IServerCommunicatorBuilder builder)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;

            var serverCommunicator = builder.Build("stage_data:ips_server_path", ServerCommunicatorType.IpsHttp);

            // Balance lookups use GET and purchases use POST, both on the same communicator.
            _getSecondCurrencyBalanceByIdRpc = new RpcAddress(serverCommunicator, "v2/balances", RequestPlacement.Context, HttpMethod.Get);
            _purchaseRpc = new RpcAddress(serverCommunicator, "v2/purchase", RequestPlacement.Context, HttpMethod.Post);
        }

        public async Task<SecondCurrencyBalancesPackDto> GetBalance(string[] currencyIds)
        {
            // This local function is passed as a delegate, so the session ids are read when the
            // conveyor invokes it, not when GetBalance is called.
            object Satalization() => new UniformRequest()
                .WithField(CurrencyIds, currencyIds)
                .WithUserIdUnderscore(_gameSession.UserId)
                .WithSessionIdUnderscore(_gameSession.SessionId)
                .Fields;

            // ConfigureAwait(false) lets the continuation run off the caller's synchronization
            // context.
            return await _requestConveyor.MakeRequest<SecondCurrencyBalancesPackDto>(
                    _getSecondCurrencyBalanceByIdRpc,
                    Satalization,
                    new RequestExecutionParams(true))
                .ConfigureAwait(false);
        }

        public Task<MakePurchaseResponse> Purchase(long paymentPageAttributeId, int transactionSourceType)
        {
            // The page attribute id is sent as a string and the transaction source type as a
            // number.
            object Satalization() => new UniformRequest()
                .WithField("page_attribute_id", paymentPageAttributeId.ToString())
                .WithUserIdUnderscore(_gameSession.UserId)
                .WithSessionIdUnderscore(_gameSession.SessionId)
                .WithField("transaction_source_type_id", transactionSourceType)
                .Fields;

            // Returns the conveyor's task directly rather than awaiting it.
            return _requestConveyor.MakeRequest<MakePurchaseResponse>(
                _purchaseRpc,
                Satalization,
                new RequestExecutionParams(false));
        }
    }
}
