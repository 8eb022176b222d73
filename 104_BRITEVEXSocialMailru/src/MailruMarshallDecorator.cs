/*
 * Forwards every IMailRu call to an inner implementation, with one difference: Authenticate first
 * awaits SwitchContext.To for the given IThreadEnvironment and only then calls the inner
 * Authenticate. All other methods return the inner Task directly and start on the caller's thread,
 * so their exceptions reach the caller unchanged. The events forward add and remove to the inner
 * object, so handlers are stored there and not here. In the module this is the outermost layer,
 * and the environment is the game platform's main thread environment.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MailRu;
using MailRu.Model;
using Monosyne;
using Monosyne.Threading;
using Monosyne.Utils;

namespace BRITEVEX.Social.Mailru
{
    using User = global::MailRu.Model.User;
    public class MailruMarshallDecorator: IMailRu
    {
        private readonly IMailRu _mailRuImplementation;
        private readonly IThreadEnvironment _thread;

        public MailruMarshallDecorator(IMailRu mailRuImplementation, IThreadEnvironment thread)
        {
            _mailRuImplementation = mailRuImplementation;
            _thread = thread;
        }

        /// <summary>
        /// Not cached: each read asks the inner object.
        /// </summary>
        public Session CurrentSession => _mailRuImplementation.CurrentSession;

        /// <summary>
        /// Handlers are kept by the inner event, so removing one through this wrapper needs the
        /// same delegate that was added.
        /// </summary>
        public event Func<Task> NativeDialogOpened
        {
            add { _mailRuImplementation.NativeDialogOpened += value; }
            remove { _mailRuImplementation.NativeDialogOpened -= value; }
        }

        public event Func<Task> NativeDialogClosed
        {
            add { _mailRuImplementation.NativeDialogClosed += value; }
            remove { _mailRuImplementation.NativeDialogClosed -= value; }
        }

        /// <summary>
        /// Null permissions are passed on unchanged. Because the method is async, a synchronous
        /// throw from the inner call or from the switch shows up as a faulted Task, not as an
        /// exception from this call.
        /// </summary>
        public async Task<Session> Authenticate(Permission[] permissions = null)
        {
            await SwitchContext.To(_thread, false);
            var session = await _mailRuImplementation.Authenticate(permissions);
            return session;
        }

        public Task<bool> CheckPermission(Permission permission)
        {
            return _mailRuImplementation.CheckPermission(permission);
        }

        public Task<User> GetCurrentUser()
        {
            return _mailRuImplementation.GetCurrentUser();
        }

        /// <summary>
        /// The params array is forwarded as one array, so an empty array reaches the inner call
        /// when no ids are given.
        /// </summary>
        public Task<IReadOnlyCollection<User>> GetFriendInfo(params string[] ids)
        {
            return _mailRuImplementation.GetFriendInfo(ids);
        }

        public Task<IReadOnlyCollection<User>> GetFriends()
        {
            return _mailRuImplementation.GetFriends();
        }

        public Task<IReadOnlyCollection<string>> GetFriendsIds()
        {
            return _mailRuImplementation.GetFriendsIds();
        }

        public Task<IReadOnlyCollection<User>> GetInAppFriends()
        {
            return _mailRuImplementation.GetInAppFriends();
        }

        public Task<IReadOnlyCollection<string>> GetInAppFriendsIds()
        {
            return _mailRuImplementation.GetInAppFriendsIds();
        }

        public Task<IReadOnlyCollection<User>> GetOnlineFriends()
        {
            return _mailRuImplementation.GetOnlineFriends();
        }

        public Task<IReadOnlyCollection<string>> GetOnlineFriendsIds()
        {
            return _mailRuImplementation.GetOnlineFriendsIds();
        }

        public Task<bool> InviteFriend()
        {
            return _mailRuImplementation.InviteFriend();
        }

        public Task Logout()
        {
            return _mailRuImplementation.Logout();
        }

        /// <summary>
        /// Arguments are forwarded by position in the order of this signature, so reordering either
        /// list would silently swap the strings.
        /// </summary>
        public Task<string> PostToWall(string message, string title = null, string userText = null, string imageUrl = null, string linkOne = null,
            string linkOneText = null,
            string linkTwo = null, string linkTwoText = null)
        {
            return _mailRuImplementation.PostToWall(message, title, userText, imageUrl, linkOne, linkOneText, linkTwo, linkTwoText);
        }

        public Task<Session> RefreshSession()
        {
            return _mailRuImplementation.RefreshSession();
        }

        public Task<string> ShareLink(string url, string title = null, string message = null, string imageUrl = null, string userText = null)
        {
            return _mailRuImplementation.ShareLink(url, title, message, imageUrl, userText);
        }
    }
}
