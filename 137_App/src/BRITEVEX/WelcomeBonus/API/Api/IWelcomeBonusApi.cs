using System.Threading.Tasks;
using ApiCommunication.Network;

namespace BRITEVEX.WelcomeBonus.API.Api
{
    /// <summary>
    /// The welcome bonus service's calls for the signed-in player.
    /// </summary>
    public interface IWelcomeBonusApi
    {
        /// <summary>Has the server create the player's welcome bonus; a refusal or failure is an AppException.</summary>
        Task CreateWelcomeBonus();

        /// <summary>The server's answer to whether the player may still get the welcome bonus ("true" or "false").</summary>
        Task<ApiResponse<string>> IsWelcomeBonusEligible();
    }
}
