/*
 * Registers the player's Odnoklassniki account. The host value from the resolver is passed to the
 * API call, and the raw response goes to the response processor. The login token from the returned
 * answer becomes a registration session in Odnoklassniki login mode. Any exception from the call
 * or the processor is logged and rethrown unchanged, so typed errors such as a blocked user reach
 * the caller.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Registration;
using BRITEVEX.Authentication.Registration.Model;
using BRITEVEX.Contracts.Session;
using SF.Common.Logging;
using XLog;

namespace BRITEVEX.Authentication.Odnoklassniki.Registration
{
    /// <summary>
    /// Registers the player's Odnoklassniki account at the registration service and turns the processed answer into a
    /// registration session; a failure is logged and rethrown.
    /// </summary>
    public class OdnoklassnikiRegistrationService : IRegistrationService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OdnoklassnikiRegistrationService));

        private readonly IOdnoklassnikiRegistrationServiceApi _registrationApi;
        private readonly IOdnoklassnikiRegisterResponseProcessor _responseProcessor;
        private readonly IOdnoklassnikiRegistrationHostResolver _hostResolver;

        public OdnoklassnikiRegistrationService(IOdnoklassnikiRegistrationServiceApi registrationApi,
            IOdnoklassnikiRegisterResponseProcessor responseProcessor, IOdnoklassnikiRegistrationHostResolver hostResolver)
        {
            _registrationApi = registrationApi;
            _responseProcessor = responseProcessor;
            _hostResolver = hostResolver;
        }

        public async Task<RegistrationSession> Register()
        {
            Log.Debug(LogCategory.Application | LogCategory.Social | LogCategory.Api, "Start to register Odnoklassniki user via registration service.");
            try
            {
                // The resolver's value is passed on as given, and it is read on every registration
                // rather than once at construction.
                var response = await _registrationApi.Register(_hostResolver.Host);
                var registerResponse = _responseProcessor.ProcessResponse(response);
                // Only loginToken is used here; firstRegistration and the error fields of the
                // answer are not read.
                return new RegistrationSession(new LoginToken(registerResponse.loginToken), LoginMode.Odnoklassniki);
            }
            catch (Exception exception)
            {
                Log.Error(LogCategory.Application | LogCategory.Social | LogCategory.Api, "Failed to register Odnoklassniki user via registration service.", exception);
                throw;
            }
        }
    }
}
