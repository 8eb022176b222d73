/*
 * OdnoklassnikiException subtype that records the missing Permission and the permissions held at
 * the time; it calls the base's parameterless constructor and passes no message.
 */
using Odnoklassniki.Api.Exceptions;
using Odnoklassniki.Api.Model;

namespace Odnoklassniki.Old.Exceptions
{
    public class OdnoklassnikiNoPermissionException : OdnoklassnikiException
    {
        public OdnoklassnikiNoPermissionException(Permission missing, Permission[] currentPermissions)
        {
            Missing = missing;
            CurrentPermissions = currentPermissions;
        }

        public Permission Missing { get; }
        public Permission[] CurrentPermissions { get; }
    }
}
