/*
 * Copies a Facebook SDK user into the shared SocialNetworkUser model field by field, and maps the
 * SDK's gender enum onto the shared one.
 */
using System;
using JetBrains.Annotations;
using Facebook.Common.Model;
using SocialNetwork.Features;
using Gender = SocialNetwork.Features.Gender;

namespace SocialNetwork.Facebook.Utils
{
	internal static class FacebookToSocialNetworkConverter
	{
		[NotNull]
		internal static SocialNetworkUser ToSocialUser([NotNull] this FacebookUser user, string avatarUrl)
		{
			// Reads Token from both AccessToken and AuthToken, so both must be non-null. The
			// avatar URL is passed in by the caller rather than taken from the user.
			return new SocialNetworkUser
			{
				AccessToken = user.AccessToken.Token,
				AuthorizationToken = user.AuthToken.Token,
				City = user.City,
				Country = user.Country,
				Email = user.Email,
				Name = user.Name,
				FirstName =  user.FirstName,
				LastName =  user.LastName,
				FriendsCount = user.FriendsCount,
				FriendsInAppCount = user.FriendsInAppCount,
				Gender = user.Gender.ToSocialGender(),
				Id = user.Id,
				LikedPages = user.LikedPages,
				AvatarUrl = avatarUrl
			};
		}

		internal static Gender ToSocialGender(this global::Facebook.Common.Model.Gender gender)
		{
			switch (gender)
			{
				case global::Facebook.Common.Model.Gender.Undefined:
					return Gender.Undefined;
				case global::Facebook.Common.Model.Gender.Male:
					return Gender.Male;
				case global::Facebook.Common.Model.Gender.Female:
					return Gender.Female;
				case global::Facebook.Common.Model.Gender.Other:
					return Gender.Other;
				default:
					// Any SDK gender value without a case here throws instead of mapping to
					// Undefined.
					throw new ArgumentOutOfRangeException(nameof(gender), gender, null);
			}
		}
	}
}
