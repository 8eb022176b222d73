// Stand-in for the framework's BRITEVEX.Social.User.ISocialNetworkProfileMutator: puts the signed-in social network
// user's profile in (032's standalone Facebook flow after GetMe); SocialNetworkProfileHolder keeps it.
using SocialNetwork.Features;

namespace BRITEVEX.Social.User
{
    public interface ISocialNetworkProfileMutator
    {
        void UpdateProfile(SocialNetworkUser profile);
    }
}
