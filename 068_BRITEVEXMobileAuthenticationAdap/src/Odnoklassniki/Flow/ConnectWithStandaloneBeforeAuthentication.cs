/*
 * Chooses how an Odnoklassniki login runs and returns its session. If the stored last registration
 * mode is Odnoklassniki, the call goes straight to the inner Odnoklassniki flow. Otherwise a
 * standalone sign-in runs first, then that user is connected to the Odnoklassniki account, and
 * finally the inner Odnoklassniki flow authenticates and supplies the returned session. If the
 * connect fails because the user is already linked elsewhere or has hit the connect limit, the
 * failure is logged and skipped; any other exception ends the call.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Logging;
using BRITEVEX.Authentication.Connect.Exceptions;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Odnoklassniki.Connect.Flow;
using BRITEVEX.Authentication.Odnoklassniki.Flow;
using BRITEVEX.Authentication.Standalone.Flow;
using BRITEVEX.Contracts.Session;
using XLog;

namespace BRITEVEX.Mobile.Authentication.Adapter.Odnoklassniki.Flow
{
    public class ConnectWithStandaloneBeforeAuthentication : IOdnoklassnikiAuthenticationFlow
    {
        private readonly IStandaloneAuthenticationFlow _standaloneAuthenticationFlow;
        private readonly ILastRegistrationModeStorage _lastRegistrationModeStorage;
        private readonly IOdnoklassnikiAuthenticationFlow _odnoklassnikiAuthenticationFlow;
        private readonly IOdnoklassnikiConnectFlow _odnoklassnikiConnectFlow;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ConnectWithStandaloneBeforeAuthentication));

        public ConnectWithStandaloneBeforeAuthentication(
            ILastRegistrationModeStorage lastRegistrationModeStorage,
            IStandaloneAuthenticationFlow standaloneAuthenticationFlow,
            IOdnoklassnikiAuthenticationFlow odnoklassnikiAuthenticationFlow,
            IOdnoklassnikiConnectFlow odnoklassnikiConnectFlow)
        {
            _odnoklassnikiAuthenticationFlow = odnoklassnikiAuthenticationFlow;
            _odnoklassnikiConnectFlow = odnoklassnikiConnectFlow;
            _lastRegistrationModeStorage = lastRegistrationModeStorage;
            _standaloneAuthenticationFlow = standaloneAuthenticationFlow;
        }

        /// <summary>
        /// A stored mode of Odnoklassniki returns the inner flow's task directly, with no
        /// standalone step. A stored mode of Mailru, or HasLastRegistrationMode being false, runs
        /// ConnectWithStandalone instead, and the &amp;&amp; keeps the mode from being read when
        /// none is stored.
        /// </summary>
        public Task<LoginSession> Authenticate(CancellationToken token = default(CancellationToken))
        {
            if (_lastRegistrationModeStorage.HasLastRegistrationMode &&
                _lastRegistrationModeStorage.LastRegistrationMode == LoginMode.Odnoklassniki)
            {
                Log.Debug(LogCategory.Social, "User is already registered within Odnoklassniki registration service. Continue authenticating via Odnoklassniki.");
                return _odnoklassnikiAuthenticationFlow.Authenticate(token);
            }

            return ConnectWithStandalone(token);
        }

        private async Task<LoginSession> ConnectWithStandalone(CancellationToken token)
        {
            Log.Debug(LogCategory.Social, "Authenticate to standalone before running common authentication.");
            // The standalone sign-in must complete before the connect attempt; its session is not
            // used.
            await _standaloneAuthenticationFlow.Authenticate(token);
            try
            {
                token.ThrowIfCancellationRequested();
                Log.Debug(LogCategory.Social, "Connect authenticated standalone user with Odnoklassniki account.");
                await _odnoklassnikiConnectFlow.Connect(token);
            }
            catch (ConnectedToAnotherAccountException)
            {
                // Both handled cases skip only the merge; execution continues to Odnoklassniki
                // authentication below, and other exceptions, including cancellation, still
                // propagate.
                Log.Info(LogCategory.Social, "Standalone user is already connected to another Odnoklassniki account. Merge with standalone account won't occur.");
            }
            catch (ReachedConnectLimitException)
            {
                Log.Info(LogCategory.Social, "Standalone user is already connected to another Social account. Merge with standalone account won't occur.");
            }

            token.ThrowIfCancellationRequested();
            Log.Debug(LogCategory.Social, "Authenticate as a Odnoklassniki user via Odnoklassniki authentication flow.");
            // The returned session always comes from this call, whether or not the connect step
            // succeeded.
            return await _odnoklassnikiAuthenticationFlow.Authenticate(token);
        }
    }
}
