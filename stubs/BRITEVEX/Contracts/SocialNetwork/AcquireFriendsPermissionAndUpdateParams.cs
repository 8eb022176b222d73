// Stand-in for the social framework's friends permission request (BRITEVEX.Contracts.SocialNetwork): a feature asks
// the social network ("SocialNetwork"/"AcquireAndUpdateFriendsPermission") for the player's friends permission, from
// its view context, and to read the friends again.
using System.Threading;
using SF.Common.UI;

namespace BRITEVEX.Contracts.SocialNetwork
{
    public class AcquireFriendsPermissionAndUpdateParams
    {
        public string Source { get; set; }
        public CancellationToken StopToken { get; set; }
        public IViewContext ViewContext { get; set; }
    }
}
