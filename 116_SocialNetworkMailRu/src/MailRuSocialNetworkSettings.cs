/*
 * Holds the avatar width and height used for user and friend pictures whenever a caller does not
 * supply a size.
 */
namespace SocialNetwork.MailRu
{
    public class MailRuSocialNetworkSettings
    {
        public readonly int DefaultAvatarWidth;
        public readonly int DefaultAvatarHeight;

        public MailRuSocialNetworkSettings(int defaultAvatarWidth, int defaultAvatarHeight)
        {
            DefaultAvatarWidth = defaultAvatarWidth;
            DefaultAvatarHeight = defaultAvatarHeight;
        }
    }
}
