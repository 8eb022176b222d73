/*
 * Converts a VK user into the shared model, taking the user's own square medium photo as the
 * avatar.
 */
using SocialNetwork.Features;
using SocialNetwork.Vkontakte.Utils;
using Vkontakte.DTOs.Output;

namespace SocialNetwork.Vkontakte
{
    public class VkontakteUserConverter
    {

        public SocialNetworkUser Convert(User user, string accessToken)
        {
            return user.ToSocialNetworkUser(accessToken, user.SquareMediumPhotoUrl);
        }
    }
}
