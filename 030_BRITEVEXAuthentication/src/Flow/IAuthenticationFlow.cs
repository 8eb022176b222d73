/*
 * Declares two authentication contracts that each yield a login session: one is handed the
 * registration service to use, and the other takes only an optional cancellation token.
 */
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Registration;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Authentication.Flow
{
    public interface IAuthenticationFlow
    {
        Task<LoginSession> Authenticate(
            IRegistrationService registrationService,
            CancellationToken token = default(CancellationToken));
    }

    public interface ITargetAuthenticationFlow
    {
        Task<LoginSession> Authenticate(CancellationToken token = default(CancellationToken));
    }
}
