/*
 * Browser dialog controller with a bool result that keeps MailRuBrowserController's behaviour
 * unchanged.
 */
namespace MailRu.Browser
{
    using global::Browser.Ng;

    internal class InviteFriendDialogController : MailRuBrowserController<bool>
    {
        public InviteFriendDialogController( IBrowserPlatformServices browserPlatformServices )
            : base( browserPlatformServices )
        {
        }
    }
}
