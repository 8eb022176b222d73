/*
 * Registers a standalone user in three steps. It calls the registration API with the resolved host
 * and the client type name for Standalone mode. It passes the raw response through the response
 * processor. It then wraps the returned login token in a RegistrationSession tagged Standalone.
 * Any failure along that path is logged and rethrown.
 */
using System.Threading.Tasks;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Registration;
using BRITEVEX.Authentication.Registration.Model;
using SF.Common.Logging;
using BRITEVEX.Contracts.Session;
using XLog;

namespace BRITEVEX.Authentication.Standalone.Registration
{
    public class StandaloneRegistrationService : IRegistrationService
    {
        private readonly IStandaloneRegistrationServiceApi _api;
        private readonly IStandaloneRegisterResponseProcessor _responseProcessor;
        private readonly IStandaloneRegistrationHostResolver _hostResolver;
        private readonly IClientTypeNameProvider _clientTypeNameProvider;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StandaloneRegistrationService));

        public StandaloneRegistrationService(IStandaloneRegistrationServiceApi api, IStandaloneRegisterResponseProcessor responseProcessor, IStandaloneRegistrationHostResolver hostResolver, IClientTypeNameProvider clientTypeNameProvider)
        {
            _api = api;
            _responseProcessor = responseProcessor;
            _hostResolver = hostResolver;
            _clientTypeNameProvider = clientTypeNameProvider;
        }

        public async Task<RegistrationSession> Register()
        {
            Log.Debug(LogCategory.Application | LogCategory.Social | LogCategory.Api,
                "Start to register Standalone user via registration service.");

            try
            {
                // The host and the client type name are both read on every call, not cached.
                var response =
                    await _api.Register(_hostResolver.RegistrationHost, _clientTypeNameProvider.GetClientTypeName(LoginMode.Standalone));
                // Error status and code pairs throw here, so they never reach the session
                // construction below.
                var data = _responseProcessor.ProcessResponse(response);

                return new RegistrationSession(new LoginToken(data.loginToken), LoginMode.Standalone);
            }
            catch (System.Exception exception)
            {
                Log.Error(LogCategory.Application | LogCategory.Social | LogCategory.Api,
                    "Failed to register Standalone user via registration service.", exception);
                // A bare throw keeps the original exception and its stack trace, so callers still
                // receive typed exceptions such as ClientErrorException.
                throw;
            }
        }
    }
}
