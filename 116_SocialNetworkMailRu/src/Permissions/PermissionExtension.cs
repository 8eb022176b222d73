/*
 * Translates permissions between the shared Permission enum and Mail.Ru's model. PublishToFeed and
 * PublicProfile form a not-relevant list: they are never sent to Mail.Ru and are always reported
 * as granted. Only ReadFriends has a Mail.Ru counterpart, Default. Both Default and Friends map
 * back to ReadFriends.
 */
using System.Collections.Generic;
using System.Linq;

using MrPermission = global::MailRu.Model.Permission;

namespace SocialNetwork.MailRu.Permissions
{
    internal static class PermissionExtension
    {
        private static readonly SocialNetwork.Permissions.Permission[] NotRelevant =
        {
            SocialNetwork.Permissions.Permission.PublishToFeed,
            SocialNetwork.Permissions.Permission.PublicProfile
        };

        /// <summary>
        /// Every other Mail.Ru permission maps to Unknown, which ToGranted then drops.
        /// </summary>
        public static SocialNetwork.Permissions.Permission ToSnPermission(this MrPermission mailRuPermission)
        {
            switch (mailRuPermission)
            {
                case MrPermission.Default:
                case MrPermission.Friends:
                    return SocialNetwork.Permissions.Permission.ReadFriends;
                default:
                    return SocialNetwork.Permissions.Permission.Unknown;
            }
        }

        public static IReadOnlyCollection<SocialNetwork.Permissions.Permission> ToGranted(this MrPermission[] mailRuPermission)
        {
            // Seeding with NotRelevant means even an empty input returns PublishToFeed and
            // PublicProfile.
            List<SocialNetwork.Permissions.Permission> grantedPermissions = new List<SocialNetwork.Permissions.Permission>(NotRelevant);
            foreach (var mrPermission in mailRuPermission)
            {
                var permission = mrPermission.ToSnPermission();
                // Unknown values are skipped and duplicates are kept out. For example, [Default,
                // Friends] gives [PublishToFeed, PublicProfile, ReadFriends].
                if (permission != SocialNetwork.Permissions.Permission.Unknown &&
                    !grantedPermissions.Contains(permission))
                {
                    grantedPermissions.Add(permission);
                }
            }

            return grantedPermissions;
        }

        /// <summary>
        /// Any permission other than ReadFriends maps to an empty array, so it adds nothing to an
        /// authentication request.
        /// </summary>
        public static MrPermission[] ToMrPermission(this SocialNetwork.Permissions.Permission mailRuPermission)
        {
            switch (mailRuPermission)
            {
                case SocialNetwork.Permissions.Permission.ReadFriends:
                    return new[] {MrPermission.Default};
                default:
                    return new MrPermission[]{};
            }
        }

        public static bool IsRelevant(this SocialNetwork.Permissions.Permission mailRuPermission)
        {
            if (NotRelevant.Contains(mailRuPermission))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// For example, [PublicProfile, ReadFriends, Unknown] gives [Default].
        /// </summary>
        public static MrPermission[] ToRelevant(this SocialNetwork.Permissions.Permission[] mailRuPermission)
        {
            return mailRuPermission
                .Where(p => p.IsRelevant())
                .SelectMany(p => p.ToMrPermission())
                .ToArray();
        }
    }
}
