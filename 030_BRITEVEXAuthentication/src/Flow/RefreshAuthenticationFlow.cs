/*
 * Tries to restore a session from a stored refresh token before falling back to the wrapped
 * authentication flow. With no refresh token it goes straight to the wrapped flow. With one, it
 * asks the login service to refresh, and if that call throws for any reason it logs a warning and
 * runs the wrapped flow instead. This class reads the stored refresh token but never writes to
 * storage.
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
    public class RefreshAuthenticationFlow : IAuthenticationFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RefreshAuthenticationFlow));

        private readonly IAuthenticationFlow _authenticationFlow;
        private readonly IRefreshTokenStorage _refreshTokenStorage;
        private readonly ILoginService _loginService;

        public RefreshAuthenticationFlow(
            IAuthenticationFlow authenticationFlow,
            IRefreshTokenStorage refreshTokenStorage,
            ILoginService loginService)
        {
            _authenticationFlow = authenticationFlow;
            _refreshTokenStorage = refreshTokenStorage;
            _loginService = loginService;
        }

        public Task<LoginSession> Authenticate(IRegistrationService registrationService, CancellationToken token = default)
        {
            Log.Debug(LogCategory.Application | LogCategory.Social, $"Start authentication with refresh flow.");
            
            if (!HasRefreshToken())
            {
                Log.Trace(LogCategory.Application | LogCategory.Social, "Refresh token is absent. Authenticate without refresh token.");
                return AuthenticateInternal(registrationService, token);
            }

            return RefreshAuthentication(registrationService, _refreshTokenStorage.RefreshToken, token);
        }

        private bool HasRefreshToken() => _refreshTokenStorage.HasRefreshToken;
        
        private Task<LoginSession> AuthenticateInternal(IRegistrationService registrationService, CancellationToken token = default)
        {
            return _authenticationFlow.Authenticate(registrationService, token);
        }
        
        /// <summary>
        /// A cancellation requested before the refresh starts is thrown outside the try block, so
        /// it ends the call rather than triggering the fallback.
        /// </summary>
        private async Task<LoginSession> RefreshAuthentication(IRegistrationService registrationService, string refreshToken, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            
            try
            {
                // Every exception from the refresh call is caught below. A failed refresh
                // therefore turns into a full authentication through the wrapped flow, with the
                // same registration service and token.
                return await _loginService.Refresh(refreshToken);
            }
            catch (System.Exception ex)
            {
                Log.Warn(LogCategory.Application | LogCategory.Social, 
                    "Failed to refresh login session. Start authentication flow.", ex);
                
                return await AuthenticateInternal(registrationService, token);
            }
        }
    }
}
