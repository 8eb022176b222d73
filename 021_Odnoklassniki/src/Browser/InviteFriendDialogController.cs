/*
 * Browser dialog controller whose result is a bool. Its navigation handler logs through the base
 * and then throws, and the base's safe handler turns that exception into a faulted task.
 */
using System;
using Browser.Ng;
using Odnoklassniki.Api.Settings;

namespace Odnoklassniki.Browser
{
    internal class InviteFriendDialogController : BrowserDialogController<bool>
    {
        public InviteFriendDialogController(IBrowserPlatformServices browserPlatformServices, IViewSettings viewSettings) 
            : base(browserPlatformServices, viewSettings)
        { }

        protected override void OnUrlNavigated(string url)
        {
            base.OnUrlNavigated(url);
            throw new NotImplementedException("Invite friends is not implemented.");
        }
    }
}
