/*
 * Starts an Odnoklassniki sign-in in two steps. It first records Odnoklassniki as the target login
 * mode on the shared provider, then runs the shared authentication flow with the Odnoklassniki
 * registration service, which the module injects by name. The cancellation token is passed through
 * unchanged, and the shared flow's task is returned as is.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Authentication.Flow;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Registration;
using BRITEVEX.Contracts.Session;
using SF.Common.Logging;
using XLog;

namespace BRITEVEX.Authentication.Odnoklassniki.Flow
{
    /// <summary>
    /// The Odnoklassniki sign-in: the shared authentication flow run with the Odnoklassniki registration service, the
    /// target login mode set to Odnoklassniki first.
    /// </summary>
    public class OdnoklassnikiAuthenticationFlow : IOdnoklassnikiAuthenticationFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OdnoklassnikiAuthenticationFlow));

        private readonly IRegistrationService _registrationService;
        private readonly IAuthenticationFlow _commonAuthenticationFlow;
        private readonly ITargetLoginModeProvider _targetLoginModeProvider;

        public OdnoklassnikiAuthenticationFlow(IRegistrationService registrationService, IAuthenticationFlow commonAuthenticationFlow,
            ITargetLoginModeProvider targetLoginModeProvider)
        {
            _registrationService = registrationService;
            _commonAuthenticationFlow = commonAuthenticationFlow;
            _targetLoginModeProvider = targetLoginModeProvider;
        }

        public Task<LoginSession> Authenticate(CancellationToken token = default(CancellationToken))
        {
            Log.Debug(LogCategory.Application | LogCategory.Social, "Start Odnoklassniki authentication flow.");
            // The mode is set before the shared flow starts, so it is already in place when that
            // flow runs. Because it is set again on every call, a mode left by another sign-in
            // flow is replaced.
            _targetLoginModeProvider.TargetLoginMode = LoginMode.Odnoklassniki;
            return _commonAuthenticationFlow.Authenticate(_registrationService, token);
        }
    }
}
