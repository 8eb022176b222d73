/*
 * Contract for signing out of Odnoklassniki, completing once the sign-out finishes.
 */
using System.Threading.Tasks;

namespace BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Command
{
    public interface ILogoutFromOdnoklassnikiCommand
    {
        Task Logout();
    }
}
