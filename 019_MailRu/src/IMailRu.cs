/*
 * Public asynchronous contract of the client. It covers authentication and sessions, user and
 * friend queries, wall posts, link sharing and invitations. CurrentSession is the only synchronous
 * member.
 */
namespace MailRu
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Model;

    public interface IMailRu
    {
        /// <summary>
        /// Handlers return a Task, so a raiser can await them.
        /// </summary>
        event Func<Task> NativeDialogOpened;

        event Func<Task> NativeDialogClosed;

        /// <summary>
        /// Permissions are optional and default to null.
        /// </summary>
        Task<Session> Authenticate( Permission[] permissions = null );

        Task<Session> RefreshSession();

        Session CurrentSession { get; }

        Task Logout();

        /// <summary>
        ///     Gets the user data of the currently logged in user.
        /// </summary>
        Task<User> GetCurrentUser();

        Task<string> PostToWall( string message, string title = null, string userText = null, string imageUrl = null, string linkOne = null, string linkOneText = null, string linkTwo = null,
            string linkTwoText = null );

        Task<bool> CheckPermission( Permission permission );

        Task<string> ShareLink( string url, string title = null, string message = null, string imageUrl = null, string userText = null );

        /// <summary>
        /// Same bool result type as InviteFriendDialogController.
        /// </summary>
        Task<bool> InviteFriend();

        /// <summary>
        /// Takes any number of ids, including none.
        /// </summary>
        Task<IReadOnlyCollection<User>> GetFriendInfo( params string[] ids );

        Task<IReadOnlyCollection<string>> GetFriendsIds();

        Task<IReadOnlyCollection<User>> GetFriends();

        Task<IReadOnlyCollection<string>> GetInAppFriendsIds();

        Task<IReadOnlyCollection<User>> GetInAppFriends();

        Task<IReadOnlyCollection<string>> GetOnlineFriendsIds();

        Task<IReadOnlyCollection<User>> GetOnlineFriends();
    }
}
