/*
 * Turns a Mail.Ru User into a SocialNetworkUser with the settings' default avatar size, the same
 * steps GetMe performs inline.
 */
namespace SocialNetwork.MailRu.Utils
{
    using global::MailRu.Model;
    using global::MailRu;
    using Features;

    public class MailRuUserConverter
    {
        private readonly MailRuSocialNetworkSettings _settings;

        public MailRuUserConverter(MailRuSocialNetworkSettings settings)
        {
            _settings = settings;
        }

        public SocialNetworkUser Convert(User user, string accessToken)
        {
            // User.Avatar is dereferenced without a check, so a user with no avatar throws here.
            var profilePictureUrl = user.Avatar.GetUrl(_settings.DefaultAvatarWidth, _settings.DefaultAvatarHeight);
            return user.ToSocialNetworkUser(accessToken, profilePictureUrl);
        }
    }
}
