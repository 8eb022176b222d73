/*
 * Sends the Mail.ru registration call: each Register builds a REST POST address to
 * "mailru/register/mobile" under the same service key the connect call uses, then passes it to the
 * request conveyor with a body factory. Unlike connect, the body carries no session token, only
 * the device's access token and vid, and the address does not chain WithExpectNullData. The
 * factory is a lambda, so both values are read when the conveyor builds the body, which is sent as
 * JSON.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using ApiCommunication.Rest;
using Core.Http;
using Newtonsoft.Json;
using BRITEVEX.Authentication.Mailru.Registration;
using BRITEVEX.Authentication.Mailru.Registration.Model.Dto;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Mobile.Authentication.Mailru.Model;
using BRITEVEX.Mobile.Authentication.Mailru.Registration.Model.Dto;

namespace BRITEVEX.Mobile.Authentication.Mailru.Registration
{
    /// <summary>
    /// Registers the player's Mail.ru account at the mobile registration service with the token and user id (vid) the
    /// device holds, read when the body is built. The path is not in the tree: named to fit, like Odnoklassniki's.
    /// </summary>
    public class MailruRegistrationServiceApi : IMailruRegistrationServiceApi
    {
        private const string Host = "stage_data:mobile_registration_service_path";

        private readonly IServerCommunicatorBuilder _communicatorBuilder;
        /// <summary>
        /// Resolved as the conveyor named "Unwired", as MailruMobileAuthenticationModule registers
        /// this class.
        /// </summary>
        private readonly IRequestConveyor _requestConveyor;
        private readonly IMailruAuthenticationMobileDataProvider _authenticationMobileDataProvider;

        public MailruRegistrationServiceApi(IServerCommunicatorBuilder communicatorBuilder, IRequestConveyor requestConveyor,
            IMailruAuthenticationMobileDataProvider authenticationMobileDataProvider)
        {
            _communicatorBuilder = communicatorBuilder;
            _requestConveyor = requestConveyor;
            _authenticationMobileDataProvider = authenticationMobileDataProvider;
        }

        public Task<ApiResponse<RegisterResponse>> Register()
        {
            var rpc = new RpcAddress(_communicatorBuilder.Build(Host, ServerCommunicatorType.Rest), "mailru/register/mobile", RequestPlacement.Body, HttpMethod.Post)
                .WithExpectNonSuccessStatusCode();
            // Nothing is cached between calls: a new address and a new body factory are built on
            // every Register.
            return _requestConveyor.MakeRawRequest<RegisterResponse>(
                rpc,
                () => new RegisterRequest { accessToken = _authenticationMobileDataProvider.AccessToken, vid = _authenticationMobileDataProvider.Vid },
                new RequestExecutionParams(false, true),
                true,
                JsonConvert.SerializeObject,
                "application/json",
                false);
        }
    }
}
