/*
 * Enumerates the modes a share dialog can be shown in.
 */
namespace Facebook.XA.Enumerations
{
    public enum ShareDialogMode
    {
        Automatic,
        Feed,
        Native,
        Web
    }
}
