/*
 * Adapts the Facebook SDK wrapper to the shared social network feature interfaces. Most members
 * forward straight to the injected facebook instance. Calls that return user or friend data
 * convert the results into the shared models. Avatar URLs come from the user converter and are
 * sized with the width and height in the settings. The two dialog events attach handlers directly
 * to the wrapper's own events, so this class keeps no event state of its own.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SocialNetwork.Facebook.Features;
using Facebook.Common;
using Facebook.Common.Model;
using SocialNetwork.Facebook.Permissions;
using SocialNetwork.Facebook.Settings;
using SocialNetwork.Facebook.Utils;
using SocialNetwork.Features;
using SocialNetwork.Permissions;

namespace SocialNetwork.Facebook
{
	public class FacebookSocialNetworkFeatures : IFacebookFeatures
	{
		/// <summary>
		/// The SDK wrapper that every forwarding member below calls into.
		/// </summary>
		private readonly IFacebook _facebook;
		/// <summary>
		/// Builds SocialNetworkUser objects and avatar URIs, and also backs
		/// GetUserAvatarUriDelegate.
		/// </summary>
		private readonly FacebookUserConverter _userConverter;
		/// <summary>
		/// Provides the default avatar width and height used wherever no size is passed in.
		/// </summary>
		private readonly FacebookSocialSettings _facebookSocialSettings;

		public string Api { get { return _facebook.Api; } }

		public UserAvatarUriDelegate GetUserAvatarUriDelegate
		{
			get
			{
				// Returns a delegate bound to the converter instance, so callers pick their own
				// width and height, unlike GetUserAvatar.
				return _userConverter.GetAvatarUri;
			}
		}

		public FacebookSocialNetworkFeatures(IFacebook facebook, FacebookSocialSettings facebookSocialSettings, FacebookUserConverter userConverter)
		{
			_facebook = facebook;
			_facebookSocialSettings = facebookSocialSettings;
			_userConverter = userConverter;
		}

		public Task Logout()
		{
			return _facebook.Logout();
		}

		public async Task<SocialNetworkUser> GetMe()
		{
			var facebookUser = await _facebook.GetMe();
			// Convert also fetches an avatar URI at the default size for the returned user.
			return _userConverter.Convert(facebookUser);
		}

		public async Task<IReadOnlyCollection<SocialNetworkFriend>> GetFriends()
		{
			var friends = await _facebook.GetFriends();
			// Friends without a picture get a resolved avatar URI inside ToReadOnlyCollection, so
			// PictureUrl here is only empty if that lookup fails too.
			return ToReadOnlyCollection(friends);
		}

		public async Task<IReadOnlyCollection<SocialNetworkFriend>> GetInvitableFriends(IEnumerable<string> excludedIds)
		{
			var friends = await _facebook.GetInvitableFriends(excludedIds);
			return ToReadOnlyCollection(friends);
		}

		public Task UpdateToken(string accessToken)
		{
			return _facebook.UpdateToken(accessToken);
		}

		public Task ReloadSavedSession()
		{
			// Does nothing and completes at once, so calling it never reloads anything.
			return Task.CompletedTask;
		}

		public Task<bool> PostToWallViaDialog(SocialPostMessage message)
		{
			// Unpacks the message into the wrapper's positional arguments, and the order of those
			// arguments must match the wrapper's signature.
			return _facebook.PostToWallViaDialog(message.UserId, message.Title, message.Caption, message.Description, message.PictureUrl, message.LinkUrl, message.Action);
		}

		public Task<string> PostPictureToStaging(Stream imageStream)
		{
			return _facebook.PostPictureToStaging(imageStream);
		}

		public Task<bool> PostOgViaDialog(string ogAction, Dictionary<string, string> ogStoryParams, string ogObject)
		{
			return _facebook.PostOgViaDialog(ogAction, ogStoryParams, ogObject);
		}

		public Task<bool> PostOgViaDialog(string ogAction, string ogUrl, string ogObject)
		{
			return _facebook.PostOgViaDialog(ogAction, ogUrl, ogObject);
		}

		public async Task<SocialNetwork.Features.AppRequestResult> SendAppRequest(string title, string message, IEnumerable<string> inviteTokens, string data = null)
		{
			var appRequestResult = await _facebook.SendAppRequest(title, message, inviteTokens, data);
			// Copies the SDK result into the shared AppRequestResult type, so callers never see
			// the SDK model.
			return new SocialNetwork.Features.AppRequestResult(appRequestResult.RequestId, appRequestResult.RequestRecipients);
		}

		public Task<string> FetchDeferredAppLinkData()
		{
			return _facebook.FetchDeferredAppLinkData();
		}

		public event Func<Task> NativeDialogOpened
		{
			// Handlers are stored on the wrapper's DialogOpened event, so removing a handler only
			// works with the same delegate instance that was added.
			add { _facebook.DialogOpened += value; }
			remove { _facebook.DialogOpened -= value; }
		}

		public event Func<Task> NativeDialogClosed
		{
			add { _facebook.DialogClosed += value; }
			remove { _facebook.DialogClosed -= value; }
		}

		/// <summary>
		/// We want to return a fresh collection on each invocation of the friends property, so
		/// we have to construct the list each time it is invoked.
		/// This method also resolves the missing avatar uri for the friends selection, as it does not
		/// come from the social network.
		/// </summary>
		private IReadOnlyCollection<SocialNetworkFriend> ToReadOnlyCollection(IEnumerable<FacebookFriend> friends)
		{
			// ToList runs the projection right away, so the input sequence is read once and avatar
			// lookups happen during this call. If a lookup fails, PictureUrl ends up as an empty
			// string.
			return new ReadOnlyCollection<SocialNetworkFriend>(friends.Select(f => new SocialNetworkFriend
			{
				Id = f.Id,
				FullName = f.FullName,
				LastName = f.LastName,
				FirstName = f.FirstName,
				PictureUrl = string.IsNullOrEmpty(f.PictureUrl)
						? _userConverter.GetAvatarUri(f.Id, _facebookSocialSettings.DefaultAvatarWidth, _facebookSocialSettings.DefaultAvatarHeight)
						: f.PictureUrl,
				IsAppUser = f.IsAppUser
			}).ToList());
		}

		public string GetUserAvatar(string userId)
		{
			// Returns an empty string if the converter catches a FacebookException.
			return _userConverter.GetAvatarUri(userId, _facebookSocialSettings.DefaultAvatarWidth, _facebookSocialSettings.DefaultAvatarHeight);
		}

		public Task ReauthorizeDataAccess()
		{
			return _facebook.ReauthorizeDataAccess();
		}

		public bool IsDataAccessExpired()
		{
			return _facebook.IsDataAccessExpired();
		}
	}
}
