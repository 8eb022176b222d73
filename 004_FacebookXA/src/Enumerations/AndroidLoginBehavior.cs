/*
 * Enumerates the login behaviors available on Android, with upper-case member names.
 */
namespace Facebook.XA.Enumerations
{
    public enum AndroidLoginBehavior
    {
        DEVICE_AUTH,
        DIALOG_ONLY,
        KATANA_ONLY,
        NATIVE_ONLY,
        NATIVE_WITH_FALLBACK,
        WEB_ONLY,
        WEB_VIEW_ONLY
    }
}
