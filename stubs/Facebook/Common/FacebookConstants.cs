// Stand-in for Facebook.Common's permission and user-field names and helpers (the maker's Facebook framework, not in
// the tree): FacebookPermissions, Permissions (read/publish split), FacebookUserFields, UserFieldConverter, UserPictureUtil.
using System;
using System.Linq;

namespace Facebook.Common
{
    public static class FacebookPermissions
    {
        public const string PublicProfile = "public_profile";
        public const string UserFriends = "user_friends";
    }

    /// <summary>Splits permissions into read and publish ones, by the Facebook SDK's publish-permission rule.</summary>
    public static class Permissions
    {
        public static string[] GetRead(string[] permissions) => permissions.Where(p => !IsPublish(p)).ToArray();

        public static string[] GetWrite(string[] permissions) => permissions.Where(IsPublish).ToArray();

        static bool IsPublish(string permission) =>
            permission != null && (permission.StartsWith("publish", StringComparison.Ordinal) || permission.StartsWith("manage", StringComparison.Ordinal)
                                   || permission == "ads_management" || permission == "create_event" || permission == "rsvp_event");
    }

    public static class FacebookUserFields
    {
        public const string Id = "id";
        public const string Name = "name";
        public const string FirstName = "first_name";
        public const string LastName = "last_name";
        public const string Email = "email";
        public const string Gender = "gender";
        public const string Friends = "friends";
        public const string Likes = "likes";
        public const string Permissions = "permissions";

        public static readonly string[] All = { Id, Name, FirstName, LastName, Email, Gender, Friends, Likes, Permissions };
    }

    public static class UserFieldConverter
    {
        /// <summary>The Graph "fields" value; the friends edge is limited to friendsLimit per page.</summary>
        public static string ConvertToQueryParameter(string[] userFields, int friendsLimit) =>
            string.Join(",", userFields.Select(f => f == FacebookUserFields.Friends ? $"{f}.limit({friendsLimit})" : f));
    }

    public static class UserPictureUtil
    {
        public static string GetAuthenticatedUserPictureUri(string accessToken, string userId, int width, int height) =>
            $"https://graph.facebook.com/{Uri.EscapeDataString(userId)}/picture?width={width}&height={height}&access_token={Uri.EscapeDataString(accessToken ?? string.Empty)}";
    }
}
