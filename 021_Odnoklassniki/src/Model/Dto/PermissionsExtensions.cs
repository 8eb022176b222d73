/*
 * Maps each Permission value to the upper-case scope name used in authorization URLs, and
 * UriResolver joins these names with commas into the scope parameter.
 */
using System;
using Odnoklassniki.Api.Model;

namespace Odnoklassniki.Model.Dto
{
    internal static class PermissionsExtensions
    {
        public static string ToStringPermission(this Permission permission)
        {
            switch (permission)
            {
                case Permission.ValuableAccess:
                    return "VALUABLE_ACCESS";
                case Permission.LongAccessToken:
                    return "LONG_ACCESS_TOKEN";
                case Permission.PhotoContent:
                    return "PHOTO_CONTENT";
                case Permission.GroupContent:
                    return "GROUP_CONTENT";
                case Permission.VideoContent:
                    return "VIDEO_CONTENT";
                case Permission.AppInvite:
                    return "APP_INVITE";
                case Permission.GetEmail:
                    return "GET_EMAIL";
                default:
                    // A value with no case, such as an integer cast to Permission, throws instead
                    // of adding an empty entry to the scope list.
                    throw new ArgumentOutOfRangeException(nameof(permission), permission, null);
            }
        }
    }
}
