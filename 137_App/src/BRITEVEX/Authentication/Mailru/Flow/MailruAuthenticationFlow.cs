/*
 * Signs in with Mail.ru by first marking Mail.ru as the target login mode on the shared
 * ITargetLoginModeProvider. It then runs the shared IAuthenticationFlow with the injected
 * registration service, which the Mail.ru module binds by name to MailruRegistrationService. The
 * resulting LoginSession comes back from the shared flow without further handling here.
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

namespace BRITEVEX.Authentication.Mailru.Flow
{
    /// <summary>
    /// The Mail.ru sign-in: the shared authentication flow run with the Mail.ru registration service, the
    /// target login mode set to Mailru first.
    /// </summary>
    public class MailruAuthenticationFlow : IMailruAuthenticationFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MailruAuthenticationFlow));

        private readonly IRegistrationService _registrationService;
        private readonly IAuthenticationFlow _commonAuthenticationFlow;
        private readonly ITargetLoginModeProvider _targetLoginModeProvider;

        public MailruAuthenticationFlow(IRegistrationService registrationService, IAuthenticationFlow commonAuthenticationFlow,
            ITargetLoginModeProvider targetLoginModeProvider)
        {
            _registrationService = registrationService;
            _commonAuthenticationFlow = commonAuthenticationFlow;
            _targetLoginModeProvider = targetLoginModeProvider;
        }

        public Task<LoginSession> Authenticate(CancellationToken token = default(CancellationToken))
        {
            Log.Debug(LogCategory.Application | LogCategory.Social, "Start Mailru authentication flow.");
            // Set before the shared flow starts, so the mode is already in place while it runs.
            // The provider is shared, so the value stays Mailru after this call until something
            // sets another mode.
            _targetLoginModeProvider.TargetLoginMode = LoginMode.Mailru;
            return _commonAuthenticationFlow.Authenticate(_registrationService, token);
        }
    }
}
