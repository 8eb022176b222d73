/*
 * Exposes one combined Facebook features object as a social network by registering that same
 * instance under each of thirteen separate feature interfaces. Callers can then look up any single
 * capability, and every lookup resolves to the same features object.
 */
using SocialNetwork.Facebook.Features;
using SocialNetwork.Features;

namespace SocialNetwork.Facebook
{
	public class FacebookSocialNetwork : SocialNetworkBase
	{
		public FacebookSocialNetwork(IFacebookFeatures facebookFeatures)
		{
			Register<IPostOgFeature>(facebookFeatures);
			Register<IPostMessageFeature>(facebookFeatures);
			Register<ISharePictureFeature>(facebookFeatures);
			Register<ISocialUserApiFeature>(facebookFeatures);
			Register<IAppRequestFeature>(facebookFeatures);
			Register<ISavedSessionFeature>(facebookFeatures);
			Register<INativeDialogFeature>(facebookFeatures);
			Register<ILogoutFeature>(facebookFeatures);
			Register<IApiInfoFeature>(facebookFeatures);
			Register<IUserAvatarFeature>(facebookFeatures);
			Register<IDeferredAppLinkDataFeature>(facebookFeatures);
			Register<ISocialUserAvatarFeature>(facebookFeatures);
			Register<IReauthorizeDataAccess>(facebookFeatures);
		}
	}
}
