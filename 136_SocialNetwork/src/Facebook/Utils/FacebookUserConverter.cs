/*
 * Turns SDK users into SocialNetworkUser objects and resolves avatar URIs through the SDK wrapper.
 * If a lookup fails, it logs a warning and gives back an empty string instead of throwing.
 */
using System;
using Facebook.Common;
using Facebook.Common.Exceptions;
using Facebook.Common.Model;
using JetBrains.Annotations;
using SocialNetwork.Facebook.Settings;
using SocialNetwork.Features;
using XLog;

namespace SocialNetwork.Facebook.Utils
{
	public class FacebookUserConverter
	{
		private readonly FacebookSocialSettings _facebookSocialSettings;
		private readonly IFacebook _facebook;
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(FacebookUserConverter));

		public FacebookUserConverter(FacebookSocialSettings facebookSocialSettings, IFacebook facebook)
		{
			_facebookSocialSettings = facebookSocialSettings;
			_facebook = facebook;
		}

		[NotNull]
		public SocialNetworkUser Convert([NotNull] FacebookUser user)
		{
			// Every converted user gets an avatar sized by the settings, for example 100 by 100 if
			// the settings were created with those values.
			var socialSpecificAvatarImageUrl = GetAvatarUri(user.Id, _facebookSocialSettings.DefaultAvatarWidth, _facebookSocialSettings.DefaultAvatarHeight);
			return user.ToSocialUser(socialSpecificAvatarImageUrl);
		}

		public string GetAvatarUri(string userId, int width, int height)
		{
			try
			{
				Log.Trace("Trying to get avatar uri.");
				return _facebook.GetAuthenticatedUserPictureUri(userId, width, height, true);
			}
			catch (FacebookException e)
			{
				Log.Warn("Could not get avatar uri.", e);
				return string.Empty;
			}
		}
	}
}
