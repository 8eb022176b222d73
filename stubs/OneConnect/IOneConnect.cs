// Stand-in for the OneConnect SDK's client contract (OneConnect.IOneConnect) and its answer (OneConnectId, the token
// the account service gave the player).
using System.Threading.Tasks;

namespace OneConnect
{
    public interface IOneConnect
    {
        /// <summary>Signs the player in to the account service; completes with the token.</summary>
        Task<OneConnectId> Authenticate();

        /// <summary>Forgets the player's OneConnect sign-in on this device.</summary>
        Task Logout();
    }

    public class OneConnectId
    {
        public OneConnectId(string token)
        {
            Token = token;
        }

        public string Token { get; }
    }
}
