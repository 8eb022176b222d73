/*
 * Starts standalone sign-in by setting the shared login mode provider to Standalone and then
 * handing the standalone registration service to the common authentication flow, which produces
 * the login session. The mode is written before delegation, so the shared flow runs with the
 * target mode already set.
 */
using BRITEVEX.Authentication.Flow;
using SF.Common.Logging;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Registration;
using BRITEVEX.Contracts.Session;
using XLog;

namespace BRITEVEX.Authentication.Standalone.Flow
{
    public class StandaloneAuthenticationFlow : IStandaloneAuthenticationFlow
    {
        private readonly IRegistrationService _standaloneRegistrationService;
        private readonly IAuthenticationFlow _commonAuthenticationFlow;
        private readonly ITargetLoginModeProvider _targetLoginModeProvider;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StandaloneAuthenticationFlow));

        public StandaloneAuthenticationFlow(IRegistrationService standaloneRegistrationService, IAuthenticationFlow commonAuthenticationFlow, ITargetLoginModeProvider targetLoginModeProvider)
        {
            _standaloneRegistrationService = standaloneRegistrationService;
            _commonAuthenticationFlow = commonAuthenticationFlow;
            _targetLoginModeProvider = targetLoginModeProvider;
        }

        public Task<LoginSession> Authenticate(CancellationToken token = default(CancellationToken))
        {
            Log.Debug(LogCategory.Application | LogCategory.Social,
                "Start Standalone authentication flow.");

            // Set before delegating so that the provider already reports Standalone while the
            // common flow runs.
            _targetLoginModeProvider.TargetLoginMode = LoginMode.Standalone;

            // The registration service passed here is the one the module injects by name.
            return _commonAuthenticationFlow.Authenticate(_standaloneRegistrationService, token);
        }
    }
}
