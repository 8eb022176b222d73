/*
 * Contract for a command that signs in to Mailru and returns the resulting social network user.
 */
using System.Threading.Tasks;
using SocialNetwork.Features;

namespace BRITEVEX.Mobile.SocialLogin.Mailru.Command
{
    public interface ILoginToMailruCommand
    {
        Task<SocialNetworkUser> Login();
    }
}
