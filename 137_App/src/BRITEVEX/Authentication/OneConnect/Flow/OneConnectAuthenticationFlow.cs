/*
 * Starts a OneConnect sign-in in two steps. It first records OneConnect as the target login mode
 * on the shared provider, then runs the shared authentication flow with the injected registration
 * service. The cancellation token goes through unchanged, and the shared flow's task is returned
 * as is.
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

namespace BRITEVEX.Authentication.OneConnect.Flow
{
    /// <summary>
    /// The OneConnect sign-in: the shared authentication flow run with the OneConnect registration service, the
    /// target login mode set to OneConnect first.
    /// </summary>
    public class OneConnectAuthenticationFlow : IOneConnectAuthenticationFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OneConnectAuthenticationFlow));

        private readonly IRegistrationService _registrationService;
        private readonly IAuthenticationFlow _commonAuthenticationFlow;
        private readonly ITargetLoginModeProvider _targetLoginModeProvider;

        public OneConnectAuthenticationFlow(IRegistrationService registrationService, IAuthenticationFlow commonAuthenticationFlow,
            ITargetLoginModeProvider targetLoginModeProvider)
        {
            _registrationService = registrationService;
            _commonAuthenticationFlow = commonAuthenticationFlow;
            _targetLoginModeProvider = targetLoginModeProvider;
        }

        public Task<LoginSession> Authenticate(CancellationToken token = default(CancellationToken))
        {
            Log.Debug(LogCategory.Application | LogCategory.Social, "Start OneConnect authentication flow.");
            // The mode is set before the shared flow starts, so it is already in place while that
            // flow runs. Because it is set again on every call, a mode left by another sign-in
            // flow is overwritten.
            _targetLoginModeProvider.TargetLoginMode = LoginMode.OneConnect;
            return _commonAuthenticationFlow.Authenticate(_registrationService, token);
        }
    }
}
