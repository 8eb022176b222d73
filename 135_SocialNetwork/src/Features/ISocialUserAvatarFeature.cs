/*
 * Declares a lookup that returns an avatar string for a user id.
 */
namespace SocialNetwork.Features
{
    public interface ISocialUserAvatarFeature
    {
        string GetUserAvatar(string userId);
    }
}
