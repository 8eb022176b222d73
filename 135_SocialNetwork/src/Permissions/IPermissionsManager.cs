using System.Collections.Generic;
using System.Threading.Tasks;

namespace SocialNetwork.Permissions
{
    public interface IPermissionsManager
    {
        /// <summary>
        /// Returns granted permissions. May return outdated information.
        /// Use GetCurrentPermissionsAsync method to check permissions in runtime.
        /// </summary>
        /// <returns>Granted permissions</returns>
        IReadOnlyCollection<Permission> GetGrantedPermissions();

        /// <summary>
        /// Checks if permission is granted.
        /// </summary>
        /// <returns>True if granted</returns>
        Task<bool> HasPermissionAsync(Permission permission);
        
        /// <summary>
        /// Requests granting permission.
        /// </summary>
        /// <param name="permissions">Permissions which we want</param>
        /// <returns>Granted permissions</returns>
        Task<HashSet<Permission>> RequestPermissionsAsync(params Permission[] permissions);

        /// <summary>
        /// Requests current available permissions for current user and returns them.
        /// </summary>
        Task<IReadOnlyCollection<Permission>> GetCurrentPermissionsAsync();
    }
}
