/*
 * Runs one OneConnect registration. It awaits the registration API, passes the raw response to the
 * registration response processor, and wraps the returned login token in a RegistrationSession
 * tagged LoginMode.OneConnect. The module registers this class under a name, and the OneConnect
 * authentication flow receives it by that name.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Registration;
using BRITEVEX.Authentication.Registration.Model;
using BRITEVEX.Contracts.Session;
using SF.Common.Logging;
using XLog;

namespace BRITEVEX.Authentication.OneConnect.Registration
{
    /// <summary>
    /// Registers the player's OneConnect account at the registration service and turns the processed answer into a
    /// registration session; a failure is logged and rethrown.
    /// </summary>
    public class OneConnectRegistrationService : IRegistrationService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OneConnectRegistrationService));

        private readonly IOneConnectRegistrationServiceApi _registrationApi;
        private readonly IOneConnectRegisterResponseProcessor _responseProcessor;

        public OneConnectRegistrationService(IOneConnectRegistrationServiceApi registrationApi,
            IOneConnectRegisterResponseProcessor responseProcessor)
        {
            _registrationApi = registrationApi;
            _responseProcessor = responseProcessor;
        }

        public async Task<RegistrationSession> Register()
        {
            Log.Debug(LogCategory.Application | LogCategory.Social | LogCategory.Api, "Start to register OneConnect user via registration service.");
            try
            {
                // The API call finishes before the processor runs. The processor turns any error
                // status into an exception here rather than a result.
                var response = await _registrationApi.Register();
                var registerResponse = _responseProcessor.ProcessResponse(response);
                // Only loginToken goes into the session; the answer's firstRegistration,
                // errorDescription and errorId are not used here.
                return new RegistrationSession(new LoginToken(registerResponse.loginToken), LoginMode.OneConnect);
            }
            catch (Exception exception)
            {
                Log.Error(LogCategory.Application | LogCategory.Social | LogCategory.Api, "Failed to register OneConnect user via registration service.", exception);
                // throw; rethrows the same exception with its stack, so callers still get the
                // processor's typed exceptions, such as SocialReauthenticationException, after the
                // log entry.
                throw;
            }
        }
    }
}
