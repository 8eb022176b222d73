/*
 * Checks a session before an API call: it must exist, its token must not be within ten minutes of
 * expiry, and it may have to hold a given permission. Each failure throws its own MailRuException
 * subclass.
 */
using System;
using System.Linq;
using MailRu.Exceptions;

namespace MailRu.Model.Extensions
{
    internal static class SessionExtension
    {
        private static readonly TimeSpan SafeDelaySpan = TimeSpan.FromMinutes(10);

        /// <summary>
        /// Example: a token that expires at 12:30 UTC counts as expired from 12:20 onward.
        /// </summary>
        public static bool IsExpired(this Session @this) => @this.AccessToken.ExpirationTime.Subtract(SafeDelaySpan).CompareTo(DateTime.UtcNow) < 0;

        public static bool HasPermission(this Session @this, Permission permission) => @this.Permissions != null && @this.Permissions.Contains(permission);

        public static void CheckSession(this Session @this)
        {
            if (@this == null) throw new MailRuUnAuthorizedException();
            if (@this.IsExpired()) throw new MailRuSessionExpiredException();
        }

        public static void CheckPermission(this Session @this, Permission permission)
        {
            if (!@this.HasPermission(permission)) throw new MailRuNoPermissionException(permission, @this.Permissions);
        }

        public static void CheckSessionAndPermission(this Session @this, Permission permission)
        {
            // The null check has to run first, before HasPermission reads Permissions.
            @this.CheckSession();
            @this.CheckPermission(permission);
        }
    }
}
