// Stand-in for the social framework's avatar provider (BRITEVEX.Social.Avatar): the avatar picture URL of a social
// network user by id.
namespace BRITEVEX.Social.Avatar
{
    public interface ISocialUserAvatarProvider
    {
        string GetSocialUserAvatar(string socialNetworkId);
    }
}
