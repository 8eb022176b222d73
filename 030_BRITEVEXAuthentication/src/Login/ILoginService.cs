/*
 * Declares login and refresh calls that yield a LoginSession directly, from a registration session
 * or a refresh token.
 */
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Registration.Model;
using System.Threading.Tasks;

namespace BRITEVEX.Authentication.Login
{
    public interface ILoginService
    {
        Task<LoginSession> Login(RegistrationSession registrationSession);

        Task<LoginSession> Refresh(string refreshToken);
    }
}
