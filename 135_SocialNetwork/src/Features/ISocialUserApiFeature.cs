using System.Collections.Generic;
using System.Threading.Tasks;

namespace SocialNetwork.Features
{
    /// <summary>
    /// Reads the current user's profile and friend lists.
    /// </summary>
    public interface ISocialUserApiFeature
    {
        /// <summary>
        /// Returns the signed-in user's own profile.
        /// </summary>
        Task<SocialNetworkUser> GetMe();
        /// <summary>
        /// Get friends for current user. Provided permission 'user_friends' by client is required
        /// </summary>
        Task<IReadOnlyCollection<SocialNetworkFriend>> GetFriends();

        /// <summary>
        /// Get friends for current user which can be invited via app requests. List may be partial depending on Platform.
        /// </summary>
        /// <param name="excludedIds">IDs of friends which should be excluded</param>
        /// <returns>List of friends</returns>
        Task<IReadOnlyCollection<SocialNetworkFriend>> GetInvitableFriends(IEnumerable<string> excludedIds);
    }
}
