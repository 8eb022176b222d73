/*
 * Thrown by SessionExtension.CheckPermission with the permission that was not granted and the
 * session's permission array, which may be null.
 */
using MailRu.Model;

namespace MailRu.Exceptions
{
    public class MailRuNoPermissionException : MailRuException
    {
        public Permission Missing { get; }
        public Permission[] CurrentPermissions { get; }

        public MailRuNoPermissionException(Permission missing, Permission[] currentPermissions)
        {
            Missing = missing;
            CurrentPermissions = currentPermissions;
        }
    }
}
