/*
 * Sign-in contract: Authorize yields the authorized API, Logout ends the session, and the two
 * events bracket the sign-in dialog.
 */
using System;
using System.Threading.Tasks;
using Odnoklassniki.Api.Model;

namespace Odnoklassniki.Api
{
    public interface IOdnoklassnikiAuthorization
    {
        event Func<Task> AuthorizationDialogOpening;

        event Func<Task> AuthorizationDialogClosed;

        Task<IOdnoklassnikiAuthorizedApi> Authorize(Permission[] permissions = null);

        Task Logout();
    }
}
