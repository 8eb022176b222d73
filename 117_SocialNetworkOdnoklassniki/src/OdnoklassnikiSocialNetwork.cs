/*
 * Builds the Odnoklassniki network by registering the one features object under each of three
 * feature interfaces.
 */
using SocialNetwork.Features;

namespace SocialNetwork.Odnoklassniki
{
	public class OdnoklassnikiSocialNetwork : SocialNetworkBase
  {
    public OdnoklassnikiSocialNetwork(IOdnoklassnikiFeatures features)
    {
      Register<INativeDialogFeature> (features);
      Register<ISocialUserApiFeature> (features);
      Register<IPostMessageFeature> (features);
    } 
  }
}
