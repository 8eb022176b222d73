/*
 * Registers one IMailRuFeatures object under four feature interfaces, so the logout, wall-post,
 * user-API and native-dialog features are all served by that single instance.
 */
using SocialNetwork.Features;

namespace SocialNetwork.MailRu
{
    public class MailRuSocialNetwork : SocialNetworkBase
    {
        public MailRuSocialNetwork(IMailRuFeatures mailRuFeatures)
        {
            Register<ILogoutFeature>(mailRuFeatures);
            Register<IPostMessageFeature>(mailRuFeatures);
            Register<ISocialUserApiFeature>(mailRuFeatures);
            Register<INativeDialogFeature>(mailRuFeatures);
        }
    }
}
