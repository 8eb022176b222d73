/*
 * Chooses how a Vkontakte login runs and returns its session. If the stored last registration mode
 * is Vkontakte, the inner Vkontakte flow handles the call alone. Otherwise a standalone sign-in
 * runs, then that standalone user is connected to the Vkontakte account, and finally the inner
 * Vkontakte flow authenticates and supplies the returned session. A connect refused because the
 * user is linked to another account or has reached the connect limit is logged and skipped; other
 * failures propagate.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Logging;
using BRITEVEX.Authentication.Connect.Exceptions;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Standalone.Flow;
using BRITEVEX.Authentication.Vkontakte.Connect.Flow;
using BRITEVEX.Authentication.Vkontakte.Flow;
using BRITEVEX.Contracts.Session;
using XLog;

namespace BRITEVEX.Mobile.Authentication.Adapter.Vkontakte.Flow
{
    public class ConnectWithStandaloneBeforeAuthentication : IVkontakteAuthenticationFlow
    {
        private readonly IStandaloneAuthenticationFlow _standaloneAuthenticationFlow;
        private readonly ILastRegistrationModeStorage _lastRegistrationModeStorage;
        private readonly IVkontakteAuthenticationFlow _vkontakteAuthenticationFlow;
        private readonly IVkontakteConnectFlow _vkontakteConnectFlow;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ConnectWithStandaloneBeforeAuthentication));

        public ConnectWithStandaloneBeforeAuthentication(
            ILastRegistrationModeStorage lastRegistrationModeStorage,
            IStandaloneAuthenticationFlow standaloneAuthenticationFlow,
            IVkontakteAuthenticationFlow vkontakteAuthenticationFlow,
            IVkontakteConnectFlow vkontakteConnectFlow)
        {
            _vkontakteAuthenticationFlow = vkontakteAuthenticationFlow;
            _vkontakteConnectFlow = vkontakteConnectFlow;
            _lastRegistrationModeStorage = lastRegistrationModeStorage;
            _standaloneAuthenticationFlow = standaloneAuthenticationFlow;
        }

        /// <summary>
        /// Returns the inner task without awaiting it. For example, a stored mode of Vkontakte
        /// skips the standalone path, while a stored mode of OneConnect, or none stored, runs it.
        /// </summary>
        public Task<LoginSession> Authenticate(CancellationToken token = default(CancellationToken))
        {
            if (_lastRegistrationModeStorage.HasLastRegistrationMode &&
                _lastRegistrationModeStorage.LastRegistrationMode == LoginMode.Vkontakte)
            {
                Log.Debug(LogCategory.Social, "User is already registered within Vkontakte registration service. Continue authenticating via Vkontakte.");
                return _vkontakteAuthenticationFlow.Authenticate(token);
            }

            return ConnectWithStandalone(token);
        }

        private async Task<LoginSession> ConnectWithStandalone(CancellationToken token)
        {
            Log.Debug(LogCategory.Social, "Authenticate to standalone before running common authentication.");
            // Standalone sign-in is awaited to completion first, because the connect call depends
            // on this order; its session is dropped.
            await _standaloneAuthenticationFlow.Authenticate(token);
            try
            {
                token.ThrowIfCancellationRequested();
                Log.Debug(LogCategory.Social, "Connect authenticated standalone user with Vkontakte account.");
                await _vkontakteConnectFlow.Connect(token);
            }
            catch (ConnectedToAnotherAccountException)
            {
                // Both handled cases continue to Vkontakte authentication without a merge, while
                // cancellation and other exceptions escape the method.
                Log.Info(LogCategory.Social, "Standalone user is already connected to another Vkontakte account. Merge with standalone account won't occur.");
            }
            catch (ReachedConnectLimitException)
            {
                Log.Info(LogCategory.Social, "Standalone user is already connected to another Social account. Merge with standalone account won't occur.");
            }

            token.ThrowIfCancellationRequested();
            Log.Debug(LogCategory.Social, "Authenticate as a Vkontakte user via Vkontakte authentication flow.");
            // The returned session always comes from this call, whether or not the connect
            // succeeded.
            return await _vkontakteAuthenticationFlow.Authenticate(token);
        }
    }


}
