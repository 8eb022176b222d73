/*
 * Maps the shared Permission enum to and from Facebook permission strings, and checks and requests
 * permissions through the SDK wrapper.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Facebook.Common;
using SocialNetwork.Facebook.Utils;
using SocialNetwork.Permissions;

namespace SocialNetwork.Facebook.Permissions
{
	public class FacebookPermissionsManager : IPermissionsManager
	{
		private readonly IFacebook _facebook;

		public FacebookPermissionsManager(IFacebook facebook)
		{
			_facebook = facebook;
		}

		public IReadOnlyCollection<Permission> GetGrantedPermissions()
		{
			return FacebookPermissionsUtils.ToSocialPermissions(_facebook.GrantedPermissions);
		}

		public Task<bool> HasPermissionAsync(Permission permission)
		{
			return _facebook.HasPermission(FacebookPermissionsUtils.From(permission));
		}

		public async Task<HashSet<Permission>> RequestPermissionsAsync(params Permission[] permissions)
		{
			var currentPermissions = GetGrantedPermissions();
			// An empty request always passes this check, so nothing is sent to Facebook.
			if (currentPermissions.ContainsPermissions(permissions))
			{
				// Returns every granted permission, not only the ones requested.
				return new HashSet<Permission>(currentPermissions);
			}
			// Only runs when at least one requested permission is missing. The whole list is sent,
			// including permissions already granted.
			var newPermissions = await _facebook.RequestNewPermissions(FacebookPermissionsUtils.From(permissions));
			return new HashSet<Permission>(newPermissions.Select(FacebookPermissionsUtils.ToSocialPermission));
		}

		public async Task<IReadOnlyCollection<Permission>> GetCurrentPermissionsAsync()
		{
			// Strings with no mapping come back as Permission.Undefined.
			return FacebookPermissionsUtils.ToSocialPermissions((await _facebook.GetCurrentPermissionsAsync()).ToArray());
		}
	}
}
