// Stand-in for the framework's friends cache contract (BRITEVEX.Social.Friends.ISocialFriendsCache): the signed-in
// player's friends on the social network, as last read.
using SocialNetwork.Features;

namespace BRITEVEX.Social.Friends
{
    public interface ISocialFriendsCache
    {
        SocialNetworkFriend[] GetAllFriends();
    }
}
