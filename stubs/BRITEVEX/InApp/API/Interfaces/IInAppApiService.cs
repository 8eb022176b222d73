// Stand-in for the in-app API's server contract (BRITEVEX.InApp.API.Interfaces.IInAppApiService): the user messages
// service's calls for the signed-in player.
using System.Threading.Tasks;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.InApp.API.Interfaces
{
    public interface IInAppApiService
    {
        /// <summary>The messages the service has for the player at this trigger (none: an empty array).</summary>
        Task<UserMessageModel[]> GetInAppsTask(InAppEventType inAppEventType, string eventValue);

        /// <summary>Tells the service what the player did with a message (which call to action, which action).</summary>
        Task SendUserActionRequest(long inAppId, long ctaId, MessageAction actionId);

        /// <summary>Tells the service the player has seen the message.</summary>
        Task UpdateViewedInApp(long inAppId);
    }
}
