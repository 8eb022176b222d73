// Stand-in for the framework's friends cache contract (BRITEVEX.Social.Friends.ISocialFriendsCache): the signed-in
// player's friends on the social network, as last read, and read again when asked.
using System.Threading.Tasks;
using SocialNetwork.Features;

namespace BRITEVEX.Social.Friends
{
    public interface ISocialFriendsCache
    {
        SocialNetworkFriend[] GetAllFriends();

        /// <summary>Reads the friends again (a permission newly granted shows more of them).</summary>
        Task Reload();
    }
}
