/*
 * Runs the wrapped authentication flow and, once it returns a session, writes that session's
 * session token and refresh token to their storages before returning the same session. If the
 * wrapped flow throws, nothing is written and the exception propagates.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Logging;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Registration;
using XLog;

namespace BRITEVEX.Authentication.Flow
{
    public class SaveSessionAuthenticationFlow : IAuthenticationFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SaveSessionAuthenticationFlow));

        private readonly IAuthenticationFlow _authenticationFlow;
        private readonly ISessionTokenStorage _sessionTokenStorage;
        private readonly IRefreshTokenStorage _refreshTokenStorage;
        
        public SaveSessionAuthenticationFlow(
            IAuthenticationFlow authenticationFlow, 
            ISessionTokenStorage sessionTokenStorage, 
            IRefreshTokenStorage refreshTokenStorage)
        {
            _authenticationFlow = authenticationFlow;
            _sessionTokenStorage = sessionTokenStorage;
            _refreshTokenStorage = refreshTokenStorage;
        }

        public async Task<LoginSession> Authenticate(IRegistrationService registrationService, CancellationToken token = default)
        {
            var loginSession = await _authenticationFlow.Authenticate(registrationService, token);
            
            Log.Debug(LogCategory.Application | LogCategory.Social, $"Save authenticated session in local storage.");
            // Both values are taken from the same session, so this method never stores a session
            // token from one authentication together with a refresh token from another.
            _sessionTokenStorage.SessionToken = loginSession.SessionToken;
            _refreshTokenStorage.RefreshToken = loginSession.RefreshToken;
            
            return loginSession;
        }
    }
}
