/*
 * Translates between the shared Permission values and VK permission flags, limited to a fixed set
 * of three permissions. ToVkPermission holds the only mapping, and IsRelevant and ToSnPermissions
 * both read RelevantPermissions, so adding a permission means updating both the array and the
 * switch.
 */
using System.Collections.Generic;
using System.Linq;
using SocialNetwork.Permissions;
using Vkontakte.DTOs.Input;

namespace SocialNetwork.Vkontakte.Utils
{
    public static class PermissionExtension
    {
        /// <summary>
        /// Only these permissions are ever returned by ToSnPermissions.
        /// </summary>
        private static readonly Permission[] RelevantPermissions = 
        {
            Permission.Friends,
            Permission.UserAbout,
            Permission.Email
        };

        public static bool IsRelevant(this Permission permission)
        {
            return RelevantPermissions.Contains(permission);
        }

        public static IReadOnlyCollection<Permission> ToSnPermissions(this VkontaktePermissions vkPermissions)
        {
            var list = new List<Permission>();

            foreach (var permission in RelevantPermissions)
            {
                // The None check is needed because HasFlag(None) is true for any value, which
                // would report an unmapped permission as granted.
                if (permission.ToVkPermission() != VkontaktePermissions.None && vkPermissions.HasFlag(permission.ToVkPermission()))
                {
                    list.Add(permission);
                }
            }

            return list;
        }

        public static VkontaktePermissions ToVkPermission(this Permission permission)
        {
            return permission switch
            {
                Permission.Friends => VkontaktePermissions.Friends,
                Permission.UserAbout => VkontaktePermissions.Wall,
                Permission.Email => VkontaktePermissions.Email,
                _ => VkontaktePermissions.None
            };
        }
    }
}
