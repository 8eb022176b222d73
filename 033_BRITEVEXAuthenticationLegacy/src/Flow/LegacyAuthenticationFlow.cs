/*
 * Runs a target authentication flow to get a login session, then builds a GameSession from it. The
 * last registration mode decides whether the server session is social or standalone. It also picks
 * the client type through its social platform, and it is passed to the session factory along with
 * the server session.
 */
using BRITEVEX.Authentication.Flow;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.SocialNetwork;
using BRITEVEX.Shared.Common.Model;
using SF.Common.Env;
using SF.Common.Logging;
using SF.Common.Model;
using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.Authentication.Legacy.Flow
{
    public class LegacyAuthenticationFlow : ILegacyAuthenticationFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("LegacyAuthenticationFlow");

        private readonly IClientTypeResolver _clientTypeResolver;
        private readonly ILastRegistrationModeProvider _lastRegistrationModeProvider;
        private readonly ISocialNetworkProfileProvider _socialUserProvider;
        /// <summary>
        /// Delegate that combines the server session and the registration mode into the returned
        /// GameSession.
        /// </summary>
        private readonly GameSession.Factory _factory;

        public LegacyAuthenticationFlow(
            ILastRegistrationModeProvider lastRegistrationModeProvider,
            ISocialNetworkProfileProvider socialUserProvider,
            IClientTypeResolver clientTypeResolver,
            GameSession.Factory factory)
        {
            _clientTypeResolver = clientTypeResolver;
            _lastRegistrationModeProvider = lastRegistrationModeProvider;
            _socialUserProvider = socialUserProvider;
            _factory = factory;
        }

        public async Task<GameSession> Authenticate(ITargetAuthenticationFlow authenticationFlow, CancellationToken stopToken)
        {
            var loginSession = await authenticationFlow.Authenticate(stopToken);
            // A cancellation that arrives after the target flow finishes stops the method here,
            // before any session is built.
            stopToken.ThrowIfCancellationRequested();

            var session = CreateGameSession(loginSession);
            return session;
        }

        private GameSession CreateGameSession(LoginSession loginSession)
        {
            var loginMode = _lastRegistrationModeProvider.LastRegistrationMode;
            var clientType = _clientTypeResolver.Resolve(loginMode.SocialPlatform);

            var userId = loginSession.UserId;
            var sessionId = loginSession.SessionId;
            var sessionToken = loginSession.SessionToken;
            ServerSession serverSession;
            // Stays empty for standalone profiles, so the trace below then logs an empty social
            // id.
            var snUserId = string.Empty;
            if (loginMode.HasSocialProfile)
            {
                // The profile is dereferenced without a null check, so a loaded profile is
                // expected whenever the mode reports a social one.
                snUserId = _socialUserProvider.NetworkProfile.Id;
                serverSession = ServerSession.CreateSocial(userId, sessionId, snUserId, clientType, sessionToken);
                Log.Debug(LogCategory.Application |
                          LogCategory.Social, "Created game session for user with social profile.");
            }
            else
            {
                // Standalone sessions take the same arguments as social ones, minus the social
                // user id.
                serverSession = ServerSession.CreateStandalone(userId, sessionId, clientType, sessionToken);
                Log.Debug(LogCategory.Application |
                          LogCategory.Social, "Created game session for user with standalone profile.");
            }

            // Session tokens are left out of this trace line; only ids and the client type are
            // logged.
            Log.Trace(
                LogCategory.Application | LogCategory.Social,
                $"Auth params used: userId={userId}, sessionId={sessionId}, userSnId={snUserId}, clientType={clientType}.");
            // The same loginMode read at the start is handed on, so the game session sees the mode
            // that chose its session kind.
            var result = _factory(serverSession, loginMode);
            return result;
        }
    }
}
