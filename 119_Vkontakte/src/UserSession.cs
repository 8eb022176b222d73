/*
 * Holds the app id, access token and granted permissions of a login, compared by value.
 */
using System.Collections.Generic;
using Browser.Ng;
using Vkontakte.DTOs.Input;

namespace Vkontakte
{
	public sealed class UserSession : ISession
	{
		/// <summary>
		/// Sentinel for "no session": it is returned by the dialog on failure and by VkontakteSdk
		/// when nothing is stored, and it is detected with Equals rather than by reference.
		/// </summary>
		internal static readonly UserSession NullSession = new UserSession(string.Empty, string.Empty,
			VkontaktePermissions.None);

		public readonly string AccessToken;
		public readonly VkontaktePermissions VkontaktePermissions;

		public UserSession(string appId, string accessToken, VkontaktePermissions vkontaktePermissions)
		{
			PathKey = appId;
			AccessToken = accessToken;
			VkontaktePermissions = vkontaktePermissions;
		}

		public string PathKey { get; }

		public override bool Equals(object obj)
		{
			var item = obj as UserSession;
			return item != null && AccessToken == item.AccessToken && VkontaktePermissions == item.VkontaktePermissions &&
			       PathKey == item.PathKey;
		}

		/// <summary>
		/// Combines the same three fields as Equals, so equal sessions share a hash code.
		/// </summary>
		public override int GetHashCode()
		{
			return
				((((unchecked(701542480*-1521134295) +
				    EqualityComparer<string>.Default.GetHashCode(AccessToken))*
				   -1521134295 + VkontaktePermissions.GetHashCode())*-1521134295 +
				  EqualityComparer<string>.Default.GetHashCode(PathKey)));
		}
	}
}
