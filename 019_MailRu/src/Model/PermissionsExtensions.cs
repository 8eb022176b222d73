/*
 * Maps each Permission to the lowercase scope name that authentication and permission-check URLs
 * send; UrlResolver joins several of these with commas.
 */
using System;

namespace MailRu.Model
{
    internal static class PermissionsExtensions
    {
        public static string ToStringPermission(this Permission permission)
        {
            switch (permission)
            {
                case Permission.Guestbook:
                    return "guestbook";
                case Permission.Photos:
                    return "photos";
                case Permission.Stream:
                    return "stream";
                case Permission.Messages:
                    return "messages";
                case Permission.Events:
                    return "events";
                case Permission.Widget:
                    return "widget";
                default:
                    // Any value outside the six named cases, such as a cast integer, throws here
                    // rather than producing an empty scope name.
                    throw new ArgumentOutOfRangeException(nameof(permission), permission, null);
            }
        }
    }
}
