/*
 * Implements the VK-backed social features by delegating to an injected IVkontakteSdk and
 * converting its results through the Utils extensions. Dialog events are forwarded straight to the
 * SDK's events. GetMe combines the current user, the current session's access token and a separate
 * avatar lookup. Permission checks map through ToVkPermission first and treat unmapped permissions
 * as not granted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SocialNetwork.Features;
using SocialNetwork.Permissions;
using SocialNetwork.Vkontakte.Utils;
using Vkontakte;
using Vkontakte.DTOs.Input;

namespace SocialNetwork.Vkontakte
{
    public class VkontakteFeatures : IVkontakteFeatures, IPostMessageFeature, ISocialUserApiFeature, INativeDialogFeature
    {
        private readonly IVkontakteSdk _vkSdk;

        public VkontakteFeatures(IVkontakteSdk vkSdk)
        {
            _vkSdk = vkSdk;
        }

        #region INativeDialogFeature

        public event Func<Task> NativeDialogOpened
        {
            // No backing field: adding and removing act directly on the SDK's event.
            add => _vkSdk.DialogOpened += value;
            remove => _vkSdk.DialogOpened -= value;
        }

        public event Func<Task> NativeDialogClosed
        {
            add => _vkSdk.DialogClosed += value;
            remove => _vkSdk.DialogClosed -= value;
        }

        #endregion

        #region IPostMessageFeature

        public async Task<bool> PostToWallViaDialog(SocialPostMessage message)
        {
            // Returns true once the SDK call completes; an exception from the SDK propagates out
            // of the await rather than producing false.
            await _vkSdk.PostToWall(message.Description, message.LinkUrl);
            return true;
        }
        #endregion

        #region ISocialUserApiFeature

        public async Task<SocialNetworkUser> GetMe()
        {
            var user = await _vkSdk.GetCurrentUser();
            var session = _vkSdk.GetCurrentSession();
            // Costs a second SDK call, fetching the user by id to read the square medium photo.
            var avatarUrl = await GetUserAvatarUri(user.Id.ToString());

            return user.ToSocialNetworkUser(session.AccessToken, avatarUrl);

        }

        public async Task<IReadOnlyCollection<SocialNetworkFriend>> GetFriends()
        {
            var friends = await _vkSdk.GetCurrentUserFriends();
            var converted = friends.Select(friend => friend.ToSocialNetworkFriend()).ToList();
            return converted;
        }

        public Task<IReadOnlyCollection<SocialNetworkFriend>> GetInvitableFriends(IEnumerable<string> excludedIds)
        {
            // Always an empty collection, whatever excludedIds holds.
            var list = new SocialNetworkFriend[0];
            return Task.FromResult<IReadOnlyCollection<SocialNetworkFriend>>(list);
        }

        public async Task<IReadOnlyCollection<SocialNetworkFriend>> GetOnlineFriends()
        {
            var friends = await _vkSdk.GetCurrentUserFriends();
            // Reuses the full friends list and filters on IsOnline locally.
            var converted = friends.Where(f => f.IsOnline).Select(f => f.ToSocialNetworkFriend()).ToList();
            return converted;
        }

        #endregion

        #region Permissions

        public bool HasPermission(Permission permission)
        {
            var vkPermission = permission.ToVkPermission();

            if (vkPermission == VkontaktePermissions.None)
            {
                return false;
            }

            // Reads the current session without awaiting anything; no session means not granted.
            var session = _vkSdk.GetCurrentSession();

            if (session == null)
            {
                return false;
            }

            return session.VkontaktePermissions.HasFlag(vkPermission);
        }

        public async Task<bool> HasPermissionAsync(Permission permission)
        {
            var vkPermission = permission.ToVkPermission();

            if (vkPermission == VkontaktePermissions.None)
            {
                return false;
            }

            // Unlike HasPermission, this asks the SDK for the current user's permissions instead
            // of reading the session.
            var permissions = await _vkSdk.GetCurrentUserPermissions();

            return permissions.HasFlag(vkPermission);
        }
        #endregion

        public async Task<string> GetUserAvatarUri(string userId)
        {
            // A non-numeric id such as "abc" returns an empty string without calling the SDK; "42"
            // looks up user 42, and a null user or missing photo also yields an empty string.
            if (long.TryParse(userId, out var vkUserId))
            {
                var avatarUrl = (await _vkSdk.GetUserById(vkUserId))?.SquareMediumPhotoUrl;
                return avatarUrl ?? string.Empty;
            }

            return string.Empty;
        }
    }
}
