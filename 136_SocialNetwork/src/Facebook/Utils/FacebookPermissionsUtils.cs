/*
 * Translates between the Permission enum and Facebook permission name strings, in both directions,
 * and tests whether a set of permissions covers a requested set.
 */
using System.Collections.Generic;
using System.Linq;
using SocialNetwork.Permissions;

namespace SocialNetwork.Facebook.Utils
{
	public static class FacebookPermissionsUtils
	{
		public static string From(Permission permission)
		{
			switch (permission)
			{
				case Permission.Email:
					return "email";
				case Permission.Friends:
					return "user_friends";
				case Permission.PublicProfile:
					return "public_profile";
				case Permission.PublishActions:
					return "publish_actions";
				case Permission.UserGender:
					return "user_gender";
				case Permission.UserLikes:
					return "user_likes";
				// Any unmapped enum value becomes the literal string "undefined" rather than
				// throwing.
				default:
					return "undefined";
			}
		}

		/// <summary>
		/// A null array gives back null instead of an empty array.
		/// </summary>
		public static string[] From(Permission[] permissions)
		{
			return permissions?.Select(From).ToArray();
		}

		public static Permission ToSocialPermission(string permission)
		{
			switch (permission)
			{
				case "email":
					return Permission.Email;
				case "user_friends":
					return Permission.Friends;
				case "public_profile":
					return Permission.PublicProfile;
				case "publish_actions":
					return Permission.PublishActions;
				case "user_gender":
					return Permission.UserGender;
				case "user_likes":
					return Permission.UserLikes;
				// Unknown names, such as any permission with no case here, all collapse into the
				// same Undefined value, so the two directions do not round-trip for unknown
				// values.
				default:
					return Permission.Undefined;
			}
		}

		public static IReadOnlyCollection<Permission> ToSocialPermissions(IEnumerable<string> permissions)
		{
			return permissions.Select(ToSocialPermission).ToList().AsReadOnly();
		}

		/// <summary>
		/// Returns true when permissionsToCheck is empty. Each check calls Contains on the whole
		/// sequence, so the cost is the size of one sequence times the size of the other.
		/// </summary>
		public static bool ContainsPermissions(this IEnumerable<Permission> permissions, IEnumerable<Permission> permissionsToCheck)
		{
			foreach (var permission in permissionsToCheck)
			{
				if (!permissions.Contains(permission))
				{
					return false;
				}
			}

			return true;
		}
	}
}
