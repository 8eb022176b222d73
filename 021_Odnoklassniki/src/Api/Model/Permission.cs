/*
 * Permissions a caller may request at authorization; None is member zero.
 */
namespace Odnoklassniki.Api.Model
{
    public enum Permission
    {
        None,
        ValuableAccess,
        LongAccessToken,
        PhotoContent,
        GroupContent,
        VideoContent,
        AppInvite,
        GetEmail
    }
}
