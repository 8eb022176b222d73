/*
 * Two credential states; None is zero, so it is the default.
 */
namespace AppleId.Model
{
    public enum AppleIdState
    {
        None,
        Authorized
    }
}
