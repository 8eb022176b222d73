/*
 * Turns dialog failures into faults on the result task, after the base logging. A failed
 * navigation sets MailRuBrowserException and closing the dialog sets MailRuUserCancelledException.
 * Either is ignored if the task already finished.
 */
namespace MailRu.Browser
{
    using global::Browser.Ng;
    using Exceptions;

    internal abstract class MailRuBrowserController<T> : BrowserDialogController<T>
    {
        protected MailRuBrowserController( IBrowserPlatformServices browserProvider )
            : base( browserProvider )
        {
        }

        protected override void OnNavigationFailed()
        {
            base.OnNavigationFailed();
            SetException( new MailRuBrowserException( "Browser navigation failed" ) );
        }

        protected override void OnCloseBtnClicked()
        {
            base.OnCloseBtnClicked();
            SetException( new MailRuUserCancelledException( "User pressed close btn." ) );
        }
    }
}
