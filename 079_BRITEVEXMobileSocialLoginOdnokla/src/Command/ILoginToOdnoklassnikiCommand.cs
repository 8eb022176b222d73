/*
 * Contract for signing in to Odnoklassniki and getting back the signed-in user.
 */
using System.Threading.Tasks;
using SocialNetwork.Features;

namespace BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Command
{
    public interface ILoginToOdnoklassnikiCommand
    {
        Task<SocialNetworkUser> Login();
    }
}
