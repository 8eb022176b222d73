/*
 * Asks the server whether the current user must give data-protection consent, sending the request
 * through the request conveyor with retry turned on. The endpoint address is built once, in the
 * constructor, from the configured app key and the session's user id.
 */
namespace BRITEVEX.GeneralDataProtectionRegulation.Api
{
    using System;
    using System.Threading.Tasks;
    using ApiCommunication.API.Infra.Communicators;
    using ApiCommunication.API.Infra.Conveyor;
    using ApiCommunication.Network;
    using DynamicConfig;
    using Monosyne;
    using SF.Common.Dal.Communicators;
    using SF.Common.Dal.Model.UniformRequest;
    using BRITEVEX.GeneralDataProtectionRegulation.Dto;
    using BRITEVEX.Shared.Common.Model;

    public class DataProtectionRegulationApi : IDataProtectionRegulationApi
    {
        private readonly GameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        private readonly RpcAddress _getConsentStatusRpc;

        public DataProtectionRegulationApi(GameSession gameSession, IRequestConveyor requestConveyor, IDynamicConfig dynamicConfig)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;

            // The app key and user id are read only here, so a later change to either does not
            // change the address used by this instance.
            var appKey = dynamicConfig.Get<string>("trs:appKey");			
            _getConsentStatusRpc = new RpcAddress(ServerCommunicator.GlobalDataProtectionRegulation, $"app/{appKey}/user/{_gameSession.Session.UserId}/consent_required");
        }

        public async Task<ConsentStatusDto> GetUserConsentStatus()
        {
            // The session id is read when the conveyor invokes this delegate, not when
            // GetUserConsentStatus is called.
            Func<object> requestParams = () => new UniformRequest().WithSessionIdCamelCase(_gameSession.Session.SessionId).Fields;

            return await _requestConveyor.MakeRequest<ConsentStatusDto>(_getConsentStatusRpc,
                requestParams, new RequestExecutionParams(wrapWithRetry: true))
                .ConfigureAwait(false);
        }
    }
}
