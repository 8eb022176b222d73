/*
 * Authenticates by first registering through the supplied registration service and then logging in
 * with the resulting registration session. Between the two steps it stores the registration's
 * login token and registration mode, so they are already written if the login call later fails.
 * The cancellation token is checked before and after registration but is not passed to either
 * call.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Logging;
using BRITEVEX.Authentication.Login;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Registration;
using BRITEVEX.Contracts.Session;
using XLog;

namespace BRITEVEX.Authentication.Flow
{
    public class AuthenticationThroughRegistrationFlow : IAuthenticationFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AuthenticationThroughRegistrationFlow));
        
        private readonly ILoginService _loginService;
        private readonly ILastRegistrationModeStorage _lastRegistrationModeStorage;
        
        public AuthenticationThroughRegistrationFlow(
            ILoginService loginService, 
            ILastRegistrationModeStorage lastRegistrationModeStorage)
        {
            _loginService = loginService;
            _lastRegistrationModeStorage = lastRegistrationModeStorage;
        }

        public async Task<LoginSession> Authenticate(
            IRegistrationService registrationService, 
            CancellationToken token = default)
        {
            token.ThrowIfCancellationRequested();
            
            Log.Debug(LogCategory.Application | LogCategory.Social, $"Start authentication through registration flow.");
            
            var registrationSession = await registrationService.Register();
            
            // A cancellation that arrives while registration is running is noticed here, before
            // anything is stored or login starts.
            token.ThrowIfCancellationRequested();

            _lastRegistrationModeStorage.LoginToken = registrationSession.LoginToken.Token;
            _lastRegistrationModeStorage.LastRegistrationMode = registrationSession.LastRegistrationMode;
            
            return await _loginService.Login(registrationSession);
        }
    }
}
