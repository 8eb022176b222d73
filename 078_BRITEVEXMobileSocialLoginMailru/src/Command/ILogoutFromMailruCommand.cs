/*
 * Contract for a command that signs the current user out of Mailru asynchronously.
 */
using System.Threading.Tasks;

namespace BRITEVEX.Mobile.SocialLogin.Mailru.Command
{
    public interface ILogoutFromMailruCommand
    {
        Task Logout();
    }
}
