/*
 * Registers the player's Mail.ru account. The API call's raw response goes to the response
 * processor, and the login token from the processor's answer becomes a registration session in
 * Mailru login mode. Any exception from the call or the processor is logged and then rethrown
 * unchanged, including the typed exceptions the processor maps from error codes.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Registration;
using BRITEVEX.Authentication.Registration.Model;
using BRITEVEX.Contracts.Session;
using SF.Common.Logging;
using XLog;

namespace BRITEVEX.Authentication.Mailru.Registration
{
    /// <summary>
    /// Registers the player's Mail.ru account at the registration service and turns the processed answer into a
    /// registration session; a failure is logged and rethrown.
    /// </summary>
    public class MailruRegistrationService : IRegistrationService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MailruRegistrationService));

        private readonly IMailruRegistrationServiceApi _registrationApi;
        private readonly IMailruRegisterResponseProcessor _responseProcessor;

        public MailruRegistrationService(IMailruRegistrationServiceApi registrationApi,
            IMailruRegisterResponseProcessor responseProcessor)
        {
            _registrationApi = registrationApi;
            _responseProcessor = responseProcessor;
        }

        public async Task<RegistrationSession> Register()
        {
            Log.Debug(LogCategory.Application | LogCategory.Social | LogCategory.Api, "Start to register Mailru user via registration service.");
            try
            {
                // Unlike the Odnoklassniki call, this one takes no host argument. Because the task
                // is awaited, a faulted task also ends up in the catch below.
                var response = await _registrationApi.Register();
                // The processor either returns the parsed answer or throws, and when it throws no
                // session is built.
                var registerResponse = _responseProcessor.ProcessResponse(response);
                return new RegistrationSession(new LoginToken(registerResponse.loginToken), LoginMode.Mailru);
            }
            catch (Exception exception)
            {
                Log.Error(LogCategory.Application | LogCategory.Social | LogCategory.Api, "Failed to register Mailru user via registration service.", exception);
                // A bare throw keeps the original exception and its stack, so callers can still
                // tell a blocked user from a server error.
                throw;
            }
        }
    }
}
