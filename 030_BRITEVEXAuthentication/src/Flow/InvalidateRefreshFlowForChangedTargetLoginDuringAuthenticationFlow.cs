/*
 * Runs a check before delegating to the wrapped authentication flow. When the cached login
 * settings belong to a different login mode than the one now targeted, it clears them first. The
 * check is synchronous and runs on every call, and the wrapped flow's task is returned directly.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Logging;
using BRITEVEX.Authentication.Login;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Registration;
using XLog;

namespace BRITEVEX.Authentication.Flow
{
    public class InvalidateRefreshFlowForChangedTargetLoginDuringAuthenticationFlow : IAuthenticationFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(InvalidateRefreshFlowForChangedTargetLoginDuringAuthenticationFlow));
        
        private readonly IAuthenticationFlow _authenticationFlow;
        private readonly LoginSettings _loginSettings;
        private readonly ITargetLoginModeProvider _targetLoginModeProvider;

        public InvalidateRefreshFlowForChangedTargetLoginDuringAuthenticationFlow(
            IAuthenticationFlow authenticationFlow, 
            LoginSettings loginSettings, 
            ITargetLoginModeProvider targetLoginModeProvider)
        {
            _authenticationFlow = authenticationFlow;
            _loginSettings = loginSettings;
            _targetLoginModeProvider = targetLoginModeProvider;
        }

        public Task<LoginSession> Authenticate(IRegistrationService registrationService, CancellationToken token = default)
        {
            InvalidateRefreshFlowForChangedTargetLogin();
            
            return _authenticationFlow.Authenticate(registrationService, token);
        }

        /// <summary>
        /// Decides from the stored last registration mode. With none stored, nothing is cleared.
        /// When it equals the target mode's Id, for example stored 4 and target 4, the settings
        /// stay. When they differ, for example stored 4 and target 7, every login setting is reset
        /// through Clear.
        /// </summary>
        private void InvalidateRefreshFlowForChangedTargetLogin()
        {
            // Read once, so both comparisons below use the same target mode.
            var targetLoginMode = _targetLoginModeProvider.TargetLoginMode;

            if (!_loginSettings.LastRegistrationMode.HasValue)
            {
                Log.Debug(LogCategory.Feature | LogCategory.Social, "No need to invalidate refresh flow, as authentication will occur without cached login settings.");
                return;
            }

            if (_loginSettings.LastRegistrationMode.Value == targetLoginMode.Id)
            {
                Log.Debug(LogCategory.Feature | LogCategory.Social, "No need to invalidate refresh flow, as authentication will occur to the same login target.");
                return;
            }
            
            Log.Info(LogCategory.Feature | LogCategory.Social, "Invalidate refresh flow, as authentication will occur to another login target.");
            _loginSettings.Clear();
        }
    }
}
