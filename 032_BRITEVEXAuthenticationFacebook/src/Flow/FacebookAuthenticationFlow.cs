/*
 * Starts a Facebook login by marking Facebook as the target login mode on a shared provider. It
 * then hands the Facebook registration service to the common authentication flow, which does the
 * remaining work and produces the LoginSession.
 */
using System.Threading;
using System.Threading.Tasks;
using XLog;
using SF.Common.Logging;
using BRITEVEX.Authentication.Flow;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Registration;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Authentication.Facebook.Flow
{
    public class FacebookAuthenticationFlow : IFacebookAuthenticationFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(FacebookAuthenticationFlow));

        private readonly IRegistrationService _facebookRegistrationService;
        private readonly IAuthenticationFlow _commonAuthenticationFlow;
        private readonly ITargetLoginModeProvider _targetLoginModeProvider;

        public FacebookAuthenticationFlow(
            IRegistrationService facebookRegistrationService,
            IAuthenticationFlow commonAuthenticationFlow,
            ITargetLoginModeProvider targetLoginModeProvider)
        {
            _facebookRegistrationService = facebookRegistrationService;
            _commonAuthenticationFlow = commonAuthenticationFlow;
            _targetLoginModeProvider = targetLoginModeProvider;
        }

        public Task<LoginSession> Authenticate(CancellationToken token = default(CancellationToken))
        {
            Log.Debug(LogCategory.Application | LogCategory.Social, "Start Facebook authentication flow.");

            // This is set before delegating, so the mode is already in place while the common flow
            // runs. Nothing resets it if that flow later fails or is cancelled.
            _targetLoginModeProvider.TargetLoginMode = LoginMode.Facebook;

            // The cancellation token is passed through unchanged, and this method adds no await or
            // error handling of its own.
            return _commonAuthenticationFlow.Authenticate(_facebookRegistrationService, token);
        }
    }
}
