/*
 * Adapts the IMailRu client to the shared social-network feature contracts by forwarding each call
 * and converting Mail.Ru users into SocialNetworkUser and SocialNetworkFriend objects. Every user
 * conversion takes its avatar size from MailRuSocialNetworkSettings, except GetUserAvatarUri,
 * which takes an explicit size. Both native-dialog events pass handlers straight through to the
 * client's own events. The object keeps no state of its own beyond the client and the settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SocialNetwork.Features;
using SocialNetwork.MailRu.Utils;

namespace SocialNetwork.MailRu
{
    public class MailRuSocialNetworkFeatures : IMailRuFeatures
    {
        private readonly global::MailRu.IMailRu _mailRu;
        private readonly MailRuSocialNetworkSettings _settings;

        public MailRuSocialNetworkFeatures(global::MailRu.IMailRu mailRu, MailRuSocialNetworkSettings settings)
        {
            _mailRu = mailRu;
            _settings = settings;
        }

        public Task Logout()
        {
            // The client logout is synchronous, so an already completed task is returned to
            // satisfy the async contract.
            _mailRu.Logout();
            return Task.CompletedTask;
        }

        public async Task<bool> PostToWallViaDialog(SocialPostMessage message)
        {
            await _mailRu.PostToWall(
                message.Description,
                message.Title,
                message.Caption,
                message.PictureUrl,
                message.LinkUrl);
            // The result is true whenever PostToWall completes; a failure surfaces only as an
            // exception from the awaited call.
            return true;
        }

        public async Task<SocialNetworkUser> GetMe()
        {
            var user = await _mailRu.GetCurrentUser();

            var profilePictureUrl = user.Avatar.GetUrl(_settings.DefaultAvatarWidth, _settings.DefaultAvatarHeight);
            // The access token is null when there is no current session or that session has no
            // token.
            return user.ToSocialNetworkUser(_mailRu.CurrentSession?.AccessToken?.Value, profilePictureUrl);
        }

        public async Task<IReadOnlyCollection<SocialNetworkFriend>> GetFriends()
        {
            var friends = await _mailRu.GetFriends();
            return friends.Select(u => u.ToSocialNetworkFriend(_settings.DefaultAvatarWidth, _settings.DefaultAvatarHeight))
                .ToList();
        }

        public async Task<IReadOnlyCollection<SocialNetworkFriend>> GetInvitableFriends(IEnumerable<string> excludedIds)
        {
            var friends = await _mailRu.GetFriends();
            // Friends whose Id appears in excludedIds are dropped before conversion; excludedIds
            // is enumerated again for each friend.
            return friends.Where(u => !excludedIds.Contains(u.Id))
                .Select(u => u.ToSocialNetworkFriend(_settings.DefaultAvatarWidth, _settings.DefaultAvatarHeight))
                .ToList();
        }

        public event Func<Task> NativeDialogOpened
        {
            // Handlers go directly onto the client's event, so removing one needs the same
            // delegate instance that was added.
            add { _mailRu.NativeDialogOpened += value; }
            remove { _mailRu.NativeDialogOpened -= value; }
        }

        public event Func<Task> NativeDialogClosed
        {
            add { _mailRu.NativeDialogClosed += value; }
            remove { _mailRu.NativeDialogClosed -= value; }
        }

        public async Task<string> GetUserAvatarUri(string userId, int width, int height)
        {
            var friendInfo = await _mailRu.GetFriendInfo(new[] {userId});
            var firstOrDefault = friendInfo.FirstOrDefault();
            // An unknown id, or an empty reply, yields an empty string rather than null.
            if (firstOrDefault != null)
            {
                return firstOrDefault.Avatar.GetUrl(width, height);
            }

            return string.Empty;
        }

        public async Task<AppRequestResult> SendAppRequest(string title, string message, IEnumerable<string> inviteTokens, string data = null)
        {
            // The title, message, invite tokens and data are not passed to the client; the result
            // always carries an empty id and no recipients.
            await _mailRu.InviteFriend();

            return new AppRequestResult(string.Empty, new string[0]);
        }

        public async Task<IReadOnlyCollection<SocialNetworkFriend>> GetOnlineFriends()
        {
            var friends = await _mailRu.GetOnlineFriends();
            return friends.Select(u => u.ToSocialNetworkFriend(_settings.DefaultAvatarWidth, _settings.DefaultAvatarHeight)).ToList();
        }
    }
}
