/*
 * Permission scopes. Default and Friends have no flag in CheckPermissionDtoExtension and always
 * check as false.
 */
namespace MailRu.Model
{
    public enum Permission
    {
        Guestbook,
        Photos,
        Stream,
        Messages,
        Events,
        Widget,
        Default,
        Friends
    }
}
