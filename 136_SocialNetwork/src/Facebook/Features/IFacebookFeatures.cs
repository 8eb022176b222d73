/*
 * Combines all thirteen feature interfaces, so that one implementing object can be registered
 * under each of them.
 */
using SocialNetwork.Features;

namespace SocialNetwork.Facebook.Features
{
	public interface IFacebookFeatures :
		IPostOgFeature,
		IPostMessageFeature,
		ISharePictureFeature,
		ISocialUserApiFeature,
		IAppRequestFeature,
		ISavedSessionFeature,
		INativeDialogFeature,
		ILogoutFeature,
		IApiInfoFeature,
		IUserAvatarFeature,
		IDeferredAppLinkDataFeature,
		ISocialUserAvatarFeature,
		IReauthorizeDataAccess
	{
	}
}
