/*
 * Chooses how a OneConnect login runs and returns its session. If the stored last registration
 * mode is OneConnect, the call is passed straight to the inner OneConnect flow. Otherwise a
 * standalone sign-in runs, then the standalone user is connected to the OneConnect account, and
 * finally the inner OneConnect flow authenticates and supplies the returned session. Two connect
 * failures, another linked account and the connect limit, are logged and tolerated; anything else
 * stops the sequence.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Logging;
using BRITEVEX.Authentication.Connect.Exceptions;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.OneConnect.Connect.Flow;
using BRITEVEX.Authentication.OneConnect.Flow;
using BRITEVEX.Authentication.Standalone.Flow;
using BRITEVEX.Contracts.Session;
using XLog;

namespace BRITEVEX.Mobile.Authentication.Adapter.OneConnect.Flow
{
    public class ConnectWithStandaloneBeforeAuthentication : IOneConnectAuthenticationFlow
    {
        private readonly ILastRegistrationModeStorage _lastRegistrationModeStorage;
        private readonly IStandaloneAuthenticationFlow _standaloneAuthenticationFlow;
        private readonly IOneConnectAuthenticationFlow _authenticationFlow;
        private readonly IOneConnectConnectFlow _connectFlow;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ConnectWithStandaloneBeforeAuthentication));

        public ConnectWithStandaloneBeforeAuthentication(
            ILastRegistrationModeStorage lastRegistrationModeStorage,
            IStandaloneAuthenticationFlow standaloneAuthenticationFlow,
            IOneConnectAuthenticationFlow authenticationFlow,
            IOneConnectConnectFlow connectFlow)
        {
            _lastRegistrationModeStorage = lastRegistrationModeStorage;
            _standaloneAuthenticationFlow = standaloneAuthenticationFlow;
            _authenticationFlow = authenticationFlow;
            _connectFlow = connectFlow;
        }

        /// <summary>
        /// Not async, so the registered-OneConnect branch hands back the inner task itself. For
        /// example, a stored mode of Facebook, or no stored mode, falls through to
        /// ConnectWithStandalone.
        /// </summary>
        public Task<LoginSession> Authenticate(CancellationToken token = default(CancellationToken))
        {
            if (_lastRegistrationModeStorage.HasLastRegistrationMode &&
                _lastRegistrationModeStorage.LastRegistrationMode == LoginMode.OneConnect)
            {
                Log.Debug(LogCategory.Social, "User is already registered within OneConnect registration service. Continue authenticating via OneConnect.");
                return _authenticationFlow.Authenticate(token);
            }

            return ConnectWithStandalone(token);
        }

        private async Task<LoginSession> ConnectWithStandalone(CancellationToken token)
        {
            Log.Debug(LogCategory.Social, "Authenticate to standalone before running common authentication.");
            // The standalone session is discarded; this sign-in only has to complete before the
            // connect call.
            await _standaloneAuthenticationFlow.Authenticate(token);

            // Here the cancellation check sits outside the try, so a cancellation after the
            // standalone sign-in propagates before any connect attempt.
            token.ThrowIfCancellationRequested();
            Log.Debug(LogCategory.Social, "Connect authenticated standalone user with OneConnect account.");
            // As for the other networks, an already linked guest skips the merge and the sign-in
            // continues via OneConnect.
            try
            {
                await _connectFlow.Connect(token);
            }
            catch (ConnectedToAnotherAccountException)
            {
                // After either handled exception, the final OneConnect authentication still runs,
                // and its session is returned.
                Log.Info(LogCategory.Social, "Standalone user is already connected to another OneConnect account. Merge with standalone account won't occur.");
            }
            catch (ReachedConnectLimitException)
            {
                Log.Info(LogCategory.Social, "Standalone user is already connected to another Social account. Merge with standalone account won't occur.");
            }

            token.ThrowIfCancellationRequested();
            Log.Debug(LogCategory.Social, "Authenticate as a OneConnect user via OneConnect authentication flow.");
            return await _authenticationFlow.Authenticate(token);
        }
    }
}
