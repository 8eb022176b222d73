/*
 * Runs one Vkontakte registration. It awaits the registration API, passes the raw response to the
 * registration response processor, and wraps the returned login token in a RegistrationSession
 * tagged LoginMode.Vkontakte. The module registers this class under a name and injects it into
 * VkontakteAuthenticationFlow, which hands it to the shared authentication flow.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Registration;
using BRITEVEX.Authentication.Registration.Model;
using BRITEVEX.Contracts.Session;
using SF.Common.Logging;
using XLog;

namespace BRITEVEX.Authentication.Vkontakte.Registration
{
    /// <summary>
    /// Registers the player's Vkontakte account at the registration service and turns the processed answer into a
    /// registration session; a failure is logged and rethrown.
    /// </summary>
    public class VkontakteRegistrationService : IRegistrationService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(VkontakteRegistrationService));

        private readonly IVkontakteRegistrationServiceApi _registrationApi;
        private readonly IVkontakteRegisterResponseProcessor _responseProcessor;

        public VkontakteRegistrationService(IVkontakteRegistrationServiceApi registrationApi, IVkontakteRegisterResponseProcessor responseProcessor)
        {
            _registrationApi = registrationApi;
            _responseProcessor = responseProcessor;
        }

        public async Task<RegistrationSession> Register()
        {
            Log.Debug(LogCategory.Application | LogCategory.Social | LogCategory.Api, "Start to register Vkontakte user via registration service.");
            try
            {
                // The API call finishes before processing. The processor turns any error status
                // into an exception, so a value is returned only for 200 with code 0.
                var response = await _registrationApi.Register();
                var registerResponse = _responseProcessor.ProcessResponse(response);
                // Only loginToken goes into the session; firstRegistration, errorDescription and
                // errorId are not read here.
                return new RegistrationSession(new LoginToken(registerResponse.loginToken), LoginMode.Vkontakte);
            }
            catch (Exception exception)
            {
                Log.Error(LogCategory.Application | LogCategory.Social | LogCategory.Api, "Failed to register Vkontakte user via registration service.", exception);
                // throw; rethrows the same exception with its stack, so callers still get the
                // processor's typed exceptions, such as UserIsBlockedException, after the log
                // entry.
                throw;
            }
        }
    }
}
