// Stand-in for the framework's BRITEVEX.Contracts.SocialNetwork.ISocialNetworkProfileProvider: the signed-in social
// network user's profile (null while no social login has given one). SocialNetworkProfileHolder keeps it.
using SocialNetwork.Features;

namespace BRITEVEX.Contracts.SocialNetwork
{
    public interface ISocialNetworkProfileProvider
    {
        SocialNetworkUser NetworkProfile { get; }

        /// <summary>The social user's photo URL (null while there is no social profile).</summary>
        string AvatarUrl { get; }

        /// <summary>The signed-in network user's first name (none without a network profile).</summary>
        string FirstName => NetworkProfile?.FirstName;
    }
}
