/*
 * Sends the player's age answer to the server. The constructor builds an internal server
 * communicator from the age consent service path in config. SaveUserAnswer wraps that communicator
 * in an RPC address for the "age-consent" method, with the payload placed in the request body, and
 * sends it through the injected conveyor. The module registers that conveyor as the named
 * "Unwired" one.
 */
using ApiCommunication.API.Infra.Builders;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Newtonsoft.Json;
using SF.Common.Dto;
using BRITEVEX.AgeConsent.Dto;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Contracts.Api;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Http;

namespace BRITEVEX.AgeConsent.Service
{
    public class AgeConsentService : IAgeConsentService
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly ILastRegistrationModeStorage _lastRegistrationModeStorage;

        public AgeConsentService(IRequestConveyor requestConveyor,
            ILastRegistrationModeStorage lastRegistrationModeStorage,
            IServerCommunicatorBuilder communicatorBuilder)
        {
            _requestConveyor = requestConveyor;
            _lastRegistrationModeStorage = lastRegistrationModeStorage;
            _serverCommunicator = communicatorBuilder.Build("stage_data:age_consent_service_path", ServerCommunicatorType.Internal);
        }

        public Task<ApiResponse<object>> SaveUserAnswer(string age)
        {
            var address = new RpcAddress(_serverCommunicator, "age-consent", RequestPlacement.Body);

            // The DTO is built inside a factory lambda, so the login token is read from storage
            // when the conveyor invokes it, not when SaveUserAnswer is called; the payload is
            // serialized with JsonConvert.SerializeObject.
            return _requestConveyor.MakeRawRequest<object>(address,
                        () => new SaveUserAnswerDto
                        {
                            loginToken = _lastRegistrationModeStorage.LoginToken,
                            parameters = new Dictionary<string, string>(1) { { "age", age } }
                        },
                        new RequestExecutionParams(true),
                        true, JsonConvert.SerializeObject);
        }
    }
}
