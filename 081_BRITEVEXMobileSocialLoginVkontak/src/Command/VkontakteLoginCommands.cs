/*
 * Contracts for the Vkontakte login and logout commands, which the bootstrapper registers and
 * callers resolve by interface.
 */
using System.Threading.Tasks;
using SocialNetwork.Features;

namespace BRITEVEX.Mobile.SocialLogin.Vkontakte.Command
{
    public interface ILoginToVkontakteCommand
    {
        Task<SocialNetworkUser> Login();
    }

    public interface ILogoutFromVkontakteCommand
    {
        Task Logout();
    }
}
