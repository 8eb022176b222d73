/*
 * Chooses how a Facebook login runs and returns its session. If stored state says the last
 * registration used Facebook, the call goes straight to the inner Facebook flow. Otherwise the
 * inner flow authenticates, then the connect-or-force-link step runs, and the inner flow
 * authenticates again, so the returned session is the one obtained after linking. If the linking
 * step fails, the login settings are cleared and the exception is rethrown, and the token is
 * checked before each step.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Logging;
using BRITEVEX.Authentication.Facebook.Flow;
using BRITEVEX.Authentication.Login;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Standalone.Connect.Flow;
using BRITEVEX.Contracts.Session;
using XLog;

namespace BRITEVEX.Mobile.Authentication.Adapter.Facebook.Flow
{
    public partial class ConnectWithStandaloneAfterAuthentication : IFacebookAuthenticationFlow
    {
        private readonly ILastRegistrationModeStorage _lastRegistrationModeStorage;
        private readonly IFacebookAuthenticationFlow _facebookAuthenticationFlow;
        private readonly IStandaloneForceConnectFlow _standaloneForceConnectFlow;
        private readonly IStandaloneConnectFlow _standaloneConnectFlow;
        private readonly LoginSettings _loginSettings;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ConnectWithStandaloneAfterAuthentication));

        public ConnectWithStandaloneAfterAuthentication(
            ILastRegistrationModeStorage lastRegistrationModeStorage,
            IFacebookAuthenticationFlow facebookAuthenticationFlow,
            IStandaloneForceConnectFlow standaloneForceConnectFlow,
            IStandaloneConnectFlow standaloneConnectFlow,
            LoginSettings loginSettings)
        {
            _facebookAuthenticationFlow = facebookAuthenticationFlow;
            _lastRegistrationModeStorage = lastRegistrationModeStorage;
            _standaloneForceConnectFlow = standaloneForceConnectFlow;
            _standaloneConnectFlow = standaloneConnectFlow;
            _loginSettings = loginSettings;
        }

        /// <summary>
        /// Not async, so in the Facebook case the inner flow's task is returned as is. For example,
        /// a stored mode of Facebook skips all linking, while no stored mode, or any other mode,
        /// takes the linking path.
        /// </summary>
        public Task<LoginSession> Authenticate(CancellationToken token = default(CancellationToken))
        {
            if (_lastRegistrationModeStorage.HasLastRegistrationMode &&
                _lastRegistrationModeStorage.LastRegistrationMode == LoginMode.Facebook)
            {
                Log.Debug(LogCategory.Social, "User is already registered within Facebook registration service. Continue authenticating via Facebook.");
                return _facebookAuthenticationFlow.Authenticate(token);
            }

            return ConnectWithStandalone(token);
        }

        private async Task<LoginSession> ConnectWithStandalone(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            Log.Debug(LogCategory.Social, "Authenticate as a Facebook user via Facebook authentication flow.");
            // The session from this first call is discarded; only the session from the final call
            // is returned.
            await _facebookAuthenticationFlow.Authenticate(token);
            try
            {
                token.ThrowIfCancellationRequested();
                Log.Debug(LogCategory.Social, "Connect Facebook user with SA one if exist or force link to device");
                await ConnectOrForceLinkFacebookUser(token);
            }
            catch (Exception e)
            {
                // Every exception lands here, including the OperationCanceledException from the
                // check above, so a cancellation at that point also clears the login settings
                // before it propagates.
                Log.Error(LogCategory.Social, "Failed connect or force link user", e);
                _loginSettings.Clear();
                throw;
            }

            token.ThrowIfCancellationRequested();
            Log.Debug(LogCategory.Social, "Refresh Facebook session after connect with Standalone");
            // Authenticating a second time makes the returned session follow the linking step
            // rather than precede it.
            return await _facebookAuthenticationFlow.Authenticate(token);
        }
    }
}
