/*
 * Declares one asynchronous call that produces a registration session.
 */
using BRITEVEX.Authentication.Registration.Model;
using System.Threading.Tasks;

namespace BRITEVEX.Authentication.Registration
{
    public interface IRegistrationService
    {
        Task<RegistrationSession> Register();
    }
}
