using SocialNetwork.Features;

namespace SocialNetwork.Odnoklassniki
{
    /// <summary>
    /// The Odnoklassniki features object (117's OdnoklassnikiFeatures), which OdnoklassnikiSocialNetwork registers under
    /// each generic feature it offers.
    /// </summary>
    public interface IOdnoklassnikiFeatures : INativeDialogFeature, ISocialUserApiFeature, IPostMessageFeature
    {
    }
}
