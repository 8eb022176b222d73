/*
 * Registers one features object under three feature interfaces, so each of those lookups resolves
 * to the same instance.
 */
using SocialNetwork.Features;

namespace SocialNetwork.Vkontakte
{
    public class VkontakteSocialNetwork : SocialNetworkBase
    {

        public VkontakteSocialNetwork(IVkontakteFeatures features)
        {
            Register<IPostMessageFeature>(features);
            Register<ISocialUserApiFeature>(features);
            Register<INativeDialogFeature>(features); 

        }
    }
}
