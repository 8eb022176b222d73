/*
 * Wraps an Apple Sign In authentication flow so that, unless the stored last registration mode is
 * already Apple Sign In, the user is authenticated, connected to a standalone account, then
 * authenticated again to get the session returned. Connecting tries the ordinary standalone
 * connect first and switches to the force connect only on ConnectedToAnotherAccountException. Any
 * failure while connecting clears the login settings and is rethrown. Only Authenticate is public;
 * it chooses between a direct pass-through and that fixed three-step sequence.
 */
using System.Threading;
using SF.Common.Logging;
using BRITEVEX.Authentication.AppleSignIn.Flow;
using BRITEVEX.Authentication.Connect.Exceptions;
using BRITEVEX.Authentication.Flow;
using BRITEVEX.Authentication.Login;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Standalone.Connect.Flow;
using BRITEVEX.Contracts.Session;
using System;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.Mobile.Authentication.Adapter.AppleSignIn.Flow
{
    internal class ConnectWithStandaloneAfterAuthentication : IAppleSignInAuthenticationFlow
    {
        public ConnectWithStandaloneAfterAuthentication(
            ILastRegistrationModeStorage lastRegistrationModeStorage,
            IAppleSignInAuthenticationFlow appleSignInAuthenticationFlow,
            IStandaloneForceConnectFlow standaloneForceConnectFlow,
            IStandaloneConnectFlow standaloneConnectFlow,
            LoginSettings loginSettings)
        {
            _appleSignInAuthenticationFlow = appleSignInAuthenticationFlow;
            _lastRegistrationModeStorage = lastRegistrationModeStorage;
            _standaloneForceConnectFlow = standaloneForceConnectFlow;
            _standaloneConnectFlow = standaloneConnectFlow;
            _loginSettings = loginSettings;
        }

        private async Task<LoginSession> ConnectWithStandalone(CancellationToken token)
        {
            Log.Debug(LogCategory.Social, "Authenticate as a Apple Sign In user via Apple Sign In authentication flow.");

            // The session from this first call is discarded; the caller gets the one from the
            // second call, made after connecting.
            await _appleSignInAuthenticationFlow.Authenticate(token);

            try
            {
                // This check sits inside the try, so a cancellation here also clears the login
                // settings before it propagates.
                token.ThrowIfCancellationRequested();

                Log.Debug(LogCategory.Social, "Connect Apple Id user with SA one if exist or force link to device");

                await ConnectOrForceLinkAppleIdUser(token);
            }
            catch (Exception e)
            {
                Log.Error(LogCategory.Social, "Failed connect or force link user", e);

                // Runs on every failure from the connect step, cancellation included; the bare
                // throw below then rethrows the original exception with its stack trace.
                _loginSettings.Clear();

                throw;
            }

            // This check is outside the try, so a cancellation after a successful connect leaves
            // the login settings untouched.
            token.ThrowIfCancellationRequested();

            Log.Debug(LogCategory.Social, "Refresh Apple Sign In session");

            return await _appleSignInAuthenticationFlow.Authenticate(token);
        }

        public Task<LoginSession> Authenticate(CancellationToken token = default)
        {
            // Both checks must pass for the shortcut. For example, no stored mode, or a stored
            // mode other than LoginMode.AppleSignIn, leads to the full connect sequence.
            if (_lastRegistrationModeStorage.HasLastRegistrationMode &&
                _lastRegistrationModeStorage.LastRegistrationMode == LoginMode.AppleSignIn)
            {
                Log.Debug(LogCategory.Social, "User is already registered within Apple Sign In registration service. Continue authenticating via Apple Sign In.");

                // The inner task is returned as is, without awaiting, and no standalone connect is
                // attempted.
                return _appleSignInAuthenticationFlow.Authenticate(token);
            }

            return ConnectWithStandalone(token);
        }

        private async Task ConnectOrForceLinkAppleIdUser(CancellationToken token)
        {
            try
            {
                await _standaloneConnectFlow.Connect(token);
            }
            catch (Exception e)
            {
                // Logged only at debug level because one exception type is handled below rather
                // than rethrown.
                Log.Debug(LogCategory.Account, $"Exception on standalone connect: {e}", e);

                // Only a guest account already linked to another account falls back to force-linking;
                // any other failure, cancellation included, is rethrown to the caller.
                if (!(e is ConnectedToAnotherAccountException))
                {
                    throw;
                }

                // The force-link takes the guest account from the account it was linked to, so linking
                // can still go ahead when the automatic connect is refused.
                await _standaloneForceConnectFlow.Connect(token);
            }
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ConnectWithStandaloneAfterAuthentication));

        private readonly ILastRegistrationModeStorage _lastRegistrationModeStorage;

        private readonly IAppleSignInAuthenticationFlow _appleSignInAuthenticationFlow;

        private readonly IStandaloneForceConnectFlow _standaloneForceConnectFlow;

        private readonly IStandaloneConnectFlow _standaloneConnectFlow;

        private readonly LoginSettings _loginSettings;
    }
}
