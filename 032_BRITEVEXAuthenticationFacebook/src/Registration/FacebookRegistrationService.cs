/*
 * Registers a Facebook user with the backend and returns a RegistrationSession. It first checks
 * that the token needed by the current login variant is present, throwing
 * SocialReauthenticationException if not. It then calls the registration API, passes the reply to
 * the response processor, and wraps the returned login token with LoginMode.Facebook.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Network;
using XLog;
using SF.Common.Logging;
using SF.Common.SocialNetwork;
using BRITEVEX.Authentication.Exceptions;
using BRITEVEX.Authentication.Facebook.Registration.Model.Dto;
using BRITEVEX.Authentication.Facebook.Settings;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Registration;
using BRITEVEX.Authentication.Registration.Model;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Authentication.Facebook.Registration
{
    public class FacebookRegistrationService : IRegistrationService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("FacebookRegistrationService");

        private readonly IFacebookRegistrationServiceApi _registrationApi;
        private readonly IFacebookRegisterResponseProcessor _responseProcessor;
        private readonly IFacebookAuthenticationSettings _facebookAuthenticationSettings;
        private readonly IFacebookTokenProvider _facebookTokenProvider;

        public FacebookRegistrationService(
            IFacebookRegistrationServiceApi registrationApi, 
            IFacebookRegisterResponseProcessor responseProcessor,
            IFacebookAuthenticationSettings facebookAuthenticationSettings,
            IFacebookTokenProvider facebookTokenProvider)
        {
            _registrationApi = registrationApi;
            _responseProcessor = responseProcessor;
            _facebookAuthenticationSettings = facebookAuthenticationSettings;
            _facebookTokenProvider = facebookTokenProvider;
        }

        public async Task<RegistrationSession> Register()
        {
            const LogCategory logCategory = LogCategory.Application | LogCategory.Social | LogCategory.Api;
            Log.Debug(logCategory, "Start to register Facebook user via registration service.");

            // IsLimited picks which token must be present: the authorization token for limited
            // login, the access token otherwise. Null, empty and whitespace-only values all count
            // as missing.
            if (_facebookAuthenticationSettings.IsLimited && string.IsNullOrWhiteSpace(_facebookTokenProvider.AuthorizationToken))
            {
                // These checks sit outside the try block, so their exceptions are not logged by
                // the catch below.
                throw new SocialReauthenticationException("Require relogin via limited facebook login");
            }

            if (!_facebookAuthenticationSettings.IsLimited && string.IsNullOrWhiteSpace(_facebookTokenProvider.AccessToken))
            {
                throw new SocialReauthenticationException("Require relogin via regular facebook flow");
            }

            var registerResponse = default(ApiResponse<RegisterResponse>);
            try
            {

                registerResponse = await _registrationApi.Register();
                // The processor either returns the parsed body or throws, and any exception from
                // it or from the API call reaches the catch.
                var result = _responseProcessor.ProcessResponse(registerResponse);

                return new RegistrationSession(new LoginToken(result.loginToken), LoginMode.Facebook);
            }
            catch (Exception exception)
            {
                Log.Error(logCategory, "Failed to register Facebook user via registration service.", exception);
                // After logging, a bare throw rethrows the same exception with its original stack
                // trace.
                throw;
            }
        }
    }
}
