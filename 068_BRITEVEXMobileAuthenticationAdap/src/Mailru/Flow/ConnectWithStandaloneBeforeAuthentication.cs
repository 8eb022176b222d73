/*
 * Chooses how a Mailru login runs and returns its session. If stored state says the last
 * registration used Mailru, the call goes straight to the inner Mailru flow. Otherwise the device
 * first signs in as a standalone user, that user is connected to the Mailru account, and only then
 * does the inner Mailru flow authenticate and supply the returned session. If the connect fails
 * because the user is linked to another account or the connect limit is reached, the failure is
 * logged and skipped; any other failure ends the call.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Logging;
using BRITEVEX.Authentication.Connect.Exceptions;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Mailru.Connect.Flow;
using BRITEVEX.Authentication.Mailru.Flow;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Standalone.Flow;
using BRITEVEX.Contracts.Session;
using XLog;

namespace BRITEVEX.Mobile.Authentication.Adapter.Mailru.Flow
{
    public class ConnectWithStandaloneBeforeAuthentication : IMailruAuthenticationFlow
    {
        private readonly IStandaloneAuthenticationFlow _standaloneAuthenticationFlow;
        private readonly ILastRegistrationModeStorage _lastRegistrationModeStorage;
        private readonly IMailruAuthenticationFlow _mailruAuthenticationFlow;
        private readonly IMailruConnectFlow _mailruConnectFlow;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ConnectWithStandaloneBeforeAuthentication));

        public ConnectWithStandaloneBeforeAuthentication(
            ILastRegistrationModeStorage lastRegistrationModeStorage,
            IStandaloneAuthenticationFlow standaloneAuthenticationFlow,
            IMailruAuthenticationFlow mailruAuthenticationFlow,
            IMailruConnectFlow mailruConnectFlow)
        {
            _mailruAuthenticationFlow = mailruAuthenticationFlow;
            _mailruConnectFlow = mailruConnectFlow;
            _lastRegistrationModeStorage = lastRegistrationModeStorage;
            _standaloneAuthenticationFlow = standaloneAuthenticationFlow;
        }

        /// <summary>
        /// Returns the inner task without awaiting it. For example, a stored mode of Vkontakte, or
        /// no stored mode at all, takes the standalone path; the mode value is read only when
        /// HasLastRegistrationMode is true.
        /// </summary>
        public Task<LoginSession> Authenticate(CancellationToken token = default(CancellationToken))
        {
            if (_lastRegistrationModeStorage.HasLastRegistrationMode &&
                _lastRegistrationModeStorage.LastRegistrationMode == LoginMode.Mailru)
            {
                Log.Debug(LogCategory.Social, "User is already registered within Mailru registration service. Continue authenticating via Mailru.");
                return _mailruAuthenticationFlow.Authenticate(token);
            }

            return ConnectWithStandalone(token);
        }

        private async Task<LoginSession> ConnectWithStandalone(CancellationToken token)
        {
            Log.Debug(LogCategory.Social, "Authenticate to standalone before running common authentication.");
            // Standalone sign-in must finish before the connect call; its session is discarded.
            await _standaloneAuthenticationFlow.Authenticate(token);
            try
            {
                token.ThrowIfCancellationRequested();
                Log.Debug(LogCategory.Social, "Connect authenticated standalone user with Mailru account.");
                await _mailruConnectFlow.Connect(token);
            }
            catch (ConnectedToAnotherAccountException)
            {
                // Both handled exceptions let the flow go on to Mailru authentication with no
                // merge. Cancellation and all other exceptions are not caught and propagate.
                Log.Info(LogCategory.Social, "Standalone user is already connected to another Mailru account. Merge with standalone account won't occur.");
            }
            catch (ReachedConnectLimitException)
            {
                Log.Info(LogCategory.Social, "Standalone user is already connected to another Social account. Merge with standalone account won't occur.");
            }

            token.ThrowIfCancellationRequested();
            Log.Debug(LogCategory.Social, "Authenticate as a Mailru user via Mailru authentication flow.");
            // The session that is returned always comes from this final Mailru call, whether or
            // not the connect succeeded.
            return await _mailruAuthenticationFlow.Authenticate(token);
        }
    }
}
