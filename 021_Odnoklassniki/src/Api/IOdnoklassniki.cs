using System;
using System.Threading.Tasks;
using Odnoklassniki.Api.Model;

namespace Odnoklassniki.Api
{
    public interface IOdnoklassniki
    {
        /// <summary>
        /// Represents handler which is triggered when authorization dialog is being opened.
        /// </summary>
        event Func<Task> AuthorizationDialogOpening;

        /// <summary>
        /// Represents handler which is triggered when authentication dialog is closed.
        /// </summary>
        event Func<Task> AuthorizationDialogClosed;

        /// <summary>
        /// Initializes authorization against social network in browser. Returned authorization contains access to all API capabilities.
        /// </summary>
        /// <param name="permissions">External permissions which should be queried.</param>
        /// <returns>Current social user session if login was successful</returns>
        Task<IOdnoklassnikiSession> Authorize(Permission[] permissions = null);

        /// <summary>
        /// Performs logout across whole system.
        /// </summary>
        Task Logout();

        /// <summary>
        /// Returns current authorized social network session.
        /// </summary>
        /// <returns>Current session information.</returns>
        Task<IOdnoklassnikiSession> GetCurrentSession();

        /// <summary>
        /// Returns currently authorized social network user. https://apiok.ru/ext/currentUser
        /// </summary>
        /// <returns>Information about currently authorized social user.</returns>
        Task<User> GetCurrentUser();

        /// <summary>
        /// Get information about all friends of current user.
        /// </summary>
        /// <returns>A collection which contains information about all friends. Possibly empty, if there are no friends.
        /// </returns>
        Task<Friend[]> GetFriends();

        /// <summary>
        /// Get information about current user's in application friends.
        /// </summary>
        /// <returns>A collection which contains information aboult friends.</returns>
        Task<Friend[]> GetInAppFriends();

        /// <summary>
        /// Get information about online friends of current user. https://apiok.ru/ext/friends.getOnline
        /// </summary>
        /// <returns>Online friends.</returns>
        Task<Friend[]> GetOnlineFriends();

        /// <summary>
        /// This method will invoke native Odnoklassniki GUI to invite social user's friends into application.
        /// </summary>
        /// <returns>List of users identifiers.</returns>
        Task<IIdentifiedUser[]> InviteFriendsViaDialog();

        /// <summary>
        /// The method offers a user to post an information to his own wall by showing a dialog window.
        /// </summary>
        /// <param name="postConfiguration">The data which should be displayed on the wall.</param>
        /// <returns>May be empty if user performed cancellation.</returns>
        Task PostToUserWallViaDialog(Post postConfiguration);

        /// <summary>
        /// Fired around dialogs opened by the authorized API, for example invite or post.
        /// </summary>
        event Func<Task> DialogOpening;

        event Func<Task> DialogClosed;
    }
}
