/*
 * Answers permission queries against the current Mail.Ru session. The two permissions that
 * PermissionExtension marks as not relevant are treated as always granted. Relevant ones are
 * mapped to Mail.Ru permissions and checked through the client. Requesting permissions
 * authenticates with the mapped set, then reports whatever the session grants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using SocialNetwork.Permissions;

namespace SocialNetwork.MailRu.Permissions
{
    public class MailRuPermissionsManager : IPermissionsManager
    {
        /// <summary>
        /// Every enum value is computed once and cached, so GetCurrentPermissionsAsync walks the
        /// full Permission set in declaration order.
        /// </summary>
        private static readonly SocialNetwork.Permissions.Permission[] AllPermissions =
           Enum.GetValues(typeof(SocialNetwork.Permissions.Permission))
               .Cast<SocialNetwork.Permissions.Permission>()
               .ToArray();

        private readonly global::MailRu.IMailRu _mailRu;

        public MailRuPermissionsManager(global::MailRu.IMailRu mailRu)
        {
            _mailRu = mailRu;
        }

        public IReadOnlyCollection<Permission> GetGrantedPermissions()
        {
            // With no session the result is empty. With a session, ToGranted always adds
            // PublishToFeed and PublicProfile.
            return _mailRu.CurrentSession != null
                ? _mailRu.CurrentSession.Permissions.ToGranted()
                : new SocialNetwork.Permissions.Permission[]{};
        }

        public async Task<bool> HasPermissionAsync(Permission permission)
        {
            if (!permission.IsRelevant())
            {
                // PublishToFeed and PublicProfile need no check on Mail.Ru.
                return true;
            }

            // Starts true, so a permission with no Mail.Ru mapping, such as Unknown, reports as
            // granted.
            bool hasAllPermissions = true;
            var mailRuPermissions = permission.ToMrPermission();
            foreach (var mrPermission in mailRuPermissions)
            {
                // Each check is awaited in turn, and every remaining check still runs after one
                // returns false.
                hasAllPermissions &= await _mailRu.CheckPermission(mrPermission);
            }

            return hasAllPermissions;
        }

        public async Task<HashSet<Permission>> RequestPermissionsAsync(params Permission[] permissions)
        {
            try
            {
                await _mailRu.Authenticate(permissions.ToRelevant());
            }
            catch (Exception)
            {
                // Any authentication failure, including cancellation, becomes an empty set instead
                // of an exception.
                return new HashSet<Permission>();
            }

            // The set holds everything the session grants, not only the permissions that were
            // requested.
            return new HashSet<Permission>(GetGrantedPermissions());
        }

        public async Task<IReadOnlyCollection<Permission>> GetCurrentPermissionsAsync()
        {
            var actualPermissions = new List<SocialNetwork.Permissions.Permission>();
            foreach (var permission in AllPermissions)
            {
                if (!permission.IsRelevant())
                {
                    actualPermissions.Add(permission);
                    continue;
                }

                var hasPermission = await HasPermissionAsync(permission);
                if (hasPermission)
                {
                    actualPermissions.Add(permission);
                }
            }

            return actualPermissions;
        }
    }
}
