/*
 * Answers every IPermissionsManager call from one fixed in-memory set holding only Friends,
 * returning already completed tasks.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SocialNetwork.Permissions
{
    public class DummyPermissionManager : IPermissionsManager
    {
        /// <summary>
        /// Filled once in the constructor; no method adds or removes entries, so every query
        /// reports the same set.
        /// </summary>
        private readonly HashSet<Permission> _grantedPermissions;
        public DummyPermissionManager()
        {
            _grantedPermissions = new HashSet<Permission>
            {
                Permission.Friends
            };
        }
        public IReadOnlyCollection<Permission> GetGrantedPermissions()
        {
            return _grantedPermissions;
        }

        public Task<bool> HasPermissionAsync(Permission permission)
        {
            // Permission.FriendsId shares the value of Friends, so it also yields true, while
            // Email yields false.
            return Task.FromResult(_grantedPermissions.Contains(permission));
        }

        public Task<HashSet<Permission>> RequestPermissionsAsync(params Permission[] permissions)
        {
            // The requested permissions are ignored and the stored set itself is returned, not a
            // copy, so requesting Email still yields only Friends.
            return Task.FromResult(_grantedPermissions);
        }

        public Task<IReadOnlyCollection<Permission>> GetCurrentPermissionsAsync()
        {
            return Task.FromResult((IReadOnlyCollection<Permission>)_grantedPermissions);
        }
    }
}
