/*
 * Contract for an asynchronous sign-out from OneConnect.
 */
using System.Threading.Tasks;

namespace BRITEVEX.Mobile.SocialLogin.OneConnect.Command
{
    public interface ILogoutFromOneConnectCommand
    {
        Task Logout();
    }
}
