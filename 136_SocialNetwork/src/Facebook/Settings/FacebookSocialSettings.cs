/*
 * Holds the default avatar width and height, which are set once in the constructor.
 */
namespace SocialNetwork.Facebook.Settings
{
	public class FacebookSocialSettings
	{
		public readonly int DefaultAvatarWidth;
		public readonly int DefaultAvatarHeight;

		public FacebookSocialSettings(int defaultAvatarWidth, int defaultAvatarHeight)
		{
			DefaultAvatarWidth = defaultAvatarWidth;
			DefaultAvatarHeight = defaultAvatarHeight;
		}
	}
}
