using SocialNetwork.Features;

namespace SocialNetwork.MailRu
{
    /// <summary>
    /// The Mail.ru features object (116's MailRuSocialNetworkFeatures), which MailRuSocialNetwork registers under each
    /// generic feature it offers.
    /// </summary>
    public interface IMailRuFeatures : ILogoutFeature, IPostMessageFeature, ISocialUserApiFeature, INativeDialogFeature
    {
    }
}
