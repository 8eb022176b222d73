/*
 * Starts the Vkontakte sign-in. It records Vkontakte as the target login mode on the
 * ITargetLoginModeProvider, then hands the Vkontakte registration service to the shared
 * authentication flow and returns that flow's task. The module injects the named Vkontakte
 * registration service, so the shared flow registers through VkontakteRegistrationService.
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

namespace BRITEVEX.Authentication.Vkontakte.Flow
{
    /// <summary>
    /// The Vkontakte sign-in: the shared authentication flow run with the Vkontakte registration service, the
    /// target login mode set to Vkontakte first.
    /// </summary>
    public class VkontakteAuthenticationFlow : IVkontakteAuthenticationFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(VkontakteAuthenticationFlow));

        private readonly IRegistrationService _registrationService;
        private readonly IAuthenticationFlow _commonAuthenticationFlow;
        private readonly ITargetLoginModeProvider _targetLoginModeProvider;

        public VkontakteAuthenticationFlow(IRegistrationService registrationService, IAuthenticationFlow commonAuthenticationFlow,
            ITargetLoginModeProvider targetLoginModeProvider)
        {
            _registrationService = registrationService;
            _commonAuthenticationFlow = commonAuthenticationFlow;
            _targetLoginModeProvider = targetLoginModeProvider;
        }

        public Task<LoginSession> Authenticate(CancellationToken token = default(CancellationToken))
        {
            Log.Debug(LogCategory.Application | LogCategory.Social, "Start Vkontakte authentication flow.");
            // The mode is set before the shared flow starts, so it is already in place for the
            // whole run. Nothing here resets it afterwards, so it stays Vkontakte until other code
            // writes the provider again.
            _targetLoginModeProvider.TargetLoginMode = LoginMode.Vkontakte;
            // Not awaited here: the shared flow's task, with its result, faults and cancellation,
            // is returned directly.
            return _commonAuthenticationFlow.Authenticate(_registrationService, token);
        }
    }
}
