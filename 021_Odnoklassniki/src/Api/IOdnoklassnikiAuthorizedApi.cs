/*
 * Operations available once a session exists: session and user lookup, three friend lists, and two
 * dialog-driven actions whose dialog opening and closing are reported through DialogOpening and
 * DialogClosed.
 */
using System;
using System.Threading.Tasks;
using Odnoklassniki.Api.Model;

namespace Odnoklassniki.Api
{
    public interface IOdnoklassnikiAuthorizedApi
    {
        Task<IOdnoklassnikiSession> GetCurrentSession();

        Task<User> GetCurrentUser();

        Task<Friend[]> GetFriends();

        Task<Friend[]> GetInAppFriends();

        Task<Friend[]> GetOnlineFriends();

        Task<IIdentifiedUser[]> InviteFriendsViaDialog();

        Task PostToUserWallViaDialog(Post postConfiguration);

        event Func<Task> DialogOpening;

        event Func<Task> DialogClosed;
    }
}
