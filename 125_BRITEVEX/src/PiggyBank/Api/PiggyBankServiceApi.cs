/*
 * Wraps the piggy bank server calls behind two API interfaces. The constructor builds both RPC
 * addresses from the session's user id. GetPiggyBank picks one of two request shapes by a
 * segmentation feature. Every request is built by GetRequest, which carries the session id.
 */
using System;
using System.Threading.Tasks;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Session;
using BRITEVEX.PiggyBank.Api;
using BRITEVEX.PiggyBank.API.Api;
using BRITEVEX.PiggyBank.API.Api.Dto;
using BRITEVEX.Segmentation.API;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using SF.Common.Dal.Communicators;

namespace BRITEVEX.PiggyBank.Api
{
    public class PiggyBankServiceApi : IPiggyBankApi, IPiggyBankServiceApi
    {
        #region Fields

        private const string PiggyTypeFiledName = "piggyType";

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IFeatureProvider _featureProvider;

        private readonly RpcAddress _getPiggyBankRpc;
        private readonly RpcAddress _getPiggyTokenRpc;
        private readonly string[] _piggyTypes = { "firstPiggy", "secondPiggy" };
        #endregion


        /// <summary>
        /// The user id is read once here, so an instance stays bound to the session user it was
        /// built with.
        /// </summary>
        public PiggyBankServiceApi(IGameSession gameSession, IRequestConveyor requestConveyor, IFeatureProvider featureProvider)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            _featureProvider = featureProvider;

            _getPiggyBankRpc = new RpcAddress(ServerCommunicator.PiggyBank, "v2/" + _gameSession.UserId);
            _getPiggyTokenRpc = new RpcAddress(ServerCommunicator.PiggyBank, "v2/" + _gameSession.UserId + "/token");

        }


        #region Public Methods

        /// <summary>
        /// The token call is sent with RequestExecutionParams(false), while both piggy bank reads
        /// use true.
        /// </summary>
        public Task<GetPiggyBankPaymentTokenResponse> GetPiggyBankPaymentToken()
        {
            return _requestConveyor.MakeRequest<GetPiggyBankPaymentTokenResponse>(_getPiggyTokenRpc, GetRequest, new RequestExecutionParams(false));
        }

        /// <summary>
        /// When PiggyBankDynamicBackground is enabled, the server is asked for both piggies in one
        /// response; otherwise only the main piggy is fetched.
        /// </summary>
        public Task<BRITEVEX.PiggyBank.Api.Dto.GetTwoPiggiesResponseDto> GetPiggyBank()
        {
            return _featureProvider.IsSegmentIdEnabled(Segmentation.API.GameFeature.PiggyBankDynamicBackground) ? GetPiggyWithPinata() : GetMainPiggy();
        }

        /// <summary>
        /// The server returns a single piggy here, so it is wrapped with firstPiggy set and
        /// secondPiggy left null.
        /// </summary>
        private async Task<BRITEVEX.PiggyBank.Api.Dto.GetTwoPiggiesResponseDto> GetMainPiggy()
        {
            var piggyBankResponse = await _requestConveyor.MakeRequest<BRITEVEX.PiggyBank.Api.Dto.GetPiggyBankResponse>(
                _getPiggyBankRpc, GetRequest, new RequestExecutionParams(true));

            return new BRITEVEX.PiggyBank.Api.Dto.GetTwoPiggiesResponseDto() {
                firstPiggy = piggyBankResponse
            };
        }
        private Task<BRITEVEX.PiggyBank.Api.Dto.GetTwoPiggiesResponseDto> GetPiggyWithPinata()
        {
            // The local function is passed to the conveyor in place of GetRequest, adding the
            // piggyType field with both names, "firstPiggy" and "secondPiggy", to the same session
            // request.
            UniformRequest FixedGetRequest() => GetRequest().WithField(PiggyTypeFiledName, _piggyTypes);

            return _requestConveyor.MakeRequest<BRITEVEX.PiggyBank.Api.Dto.GetTwoPiggiesResponseDto>(
                _getPiggyBankRpc, FixedGetRequest, new RequestExecutionParams(true));
        }
        #endregion
        /// <summary>
        /// A new request object is built on each call, so fields added by one caller do not leak
        /// into another request.
        /// </summary>
        protected UniformRequest GetRequest()
        {
            return new UniformRequest().WithSessionIdUnderscore(_gameSession.SessionId);
        }
    }

}
