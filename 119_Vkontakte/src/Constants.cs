/*
 * Holds the VK API method URLs, the OAuth endpoints, request parameter names and fixed parameter
 * values used to build requests. Each method URL is joined at compile time from one base URL and a
 * method name, so changing BaseUrl moves all of them. The success authorization URL is the prefix
 * AuthenticationDialogController matches to detect a finished login, and access_token and state
 * are the keys it reads from that URL.
 */
namespace Vkontakte
{
    internal static class Constants
    {
        /// <summary>
        /// Ends in a slash so method names can be appended directly.
        /// </summary>
        private const string BaseUrl = "https://api.vk.com/method/";

        public const string GetUsersUrl = BaseUrl + "users.get";
        public const string ProfileInfoUrl = BaseUrl + "account.getProfileInfo";
        public const string GetFriendsUrl = BaseUrl + "friends.get";
        public const string GetFriendsListUrl = BaseUrl + "apps.getFriendsList";
        public const string GetAppPermissionsUrl = BaseUrl + "account.getAppPermissions";
        public const string PostUrl = BaseUrl + "wall.post";
        public const string SendRequestUrl = BaseUrl + "apps.sendRequest";

        public const string AuthorizationUrl = "https://oauth.vk.com/authorize";
        /// <summary>
        /// Matched with StartsWith, so a URL with any query or fragment after it still counts as
        /// success.
        /// </summary>
        public const string SuccessAuthorizationUrl = "https://oauth.vk.com/blank.html";

        // request params
        public const string AccessToken = "access_token";
        public const string UserIds = "user_ids";
        public const string UserId = "user_id";
        public const string Order = "order";
        public const string ListId = "list_id";
        public const string Count = "count";
        public const string Offset = "offset";
        public const string NameCase = "name_case";
        /// <summary>
        /// Has the same "type" value as TypeName below.
        /// </summary>
        public const string Type = "type";
        public const string Extended = "extended";

        public const string FieldsName = "fields";

        /// <summary>
        /// One comma-separated string with no spaces; adding a field means appending a comma and
        /// the field name.
        /// </summary>
        public const string GetUsersFieldsValue =
            "photo_id,verified,sex,bdate,city,country,home_town,has_photo,photo_50,photo_100,photo_200_orig,photo_200,photo_400_orig,photo_max,photo_max_orig,online,domain,has_mobile,contacts,site,education,universities,schools,status,last_seen,followers_count,common_count,occupation,nickname,relatives,relation,personal,connections,exports,activities,interests,music,movies,tv,books,games,about,quotes,can_post,can_see_all_posts,can_see_audio,can_write_private_message,can_send_friend_request,is_favorite,is_hidden_from_feed,timezone,screen_name,maiden_name,crop_photo,is_friend,friend_status,career,military,blacklisted,blacklisted_by_me";

        public const string GetFriendsFieldsValue =
            "nickname,domain,sex,bdate,city,country,timezone,photo_50,photo_100,photo_200_orig,has_mobile,contacts,education,online,relation,last_seen,status,can_write_private_message,can_see_all_posts,can_post,universities";
        public const string FriendsOnly = "friends_only";
        public const string FromGroup = "from_group";
        public const string Signed = "signed";
        public const string MarkAsAds = "mark_as_ads";
        public const string CloseComments = "close_comments";
        public const string Message = "message";
        public const string Attachments = "attachments";

        public const string OwnerId = "owner_id";
        public const string Services = "services";
        public const string PublishDate = "publish_date";
        /// <summary>
        /// The coordinates go under the short names "lat" and "long".
        /// </summary>
        public const string Latitude = "lat";
        public const string Longitude = "long";
        public const string PlaceId = "place_id";
        public const string PostId = "post_id";
        public const string Guid = "guid";
        public const string Text = "text";

        public const string TypeName = "type";

        public const string Name = "name";

        public const string Separate = "separate";

        public const string Key = "key";

        public const string ClientId = "client_id";

        /// <summary>
        /// The display parameter name, paired with the value "mobile" on the next line.
        /// </summary>
        public const string DisplayName = "display";
        public const string DisplayValue = "mobile";

        public const string RedirectUri = "redirect_uri";

        public const string Scope = "scope";

        public const string ResponseTypeName = "response_type";
        /// <summary>
        /// The OAuth response type "token" selects the implicit flow, where the access token comes
        /// back in the redirect URL.
        /// </summary>
        public const string ResponseTypeValue = "token";
        public const string ExpiresIn = "expires_in";
        /// <summary>
        /// OAuth returns state unchanged, and the authentication dialog parses it back into
        /// permissions.
        /// </summary>
        public const string State = "state";

        public const string VersionName = "v";

        /// <summary>
        /// The API version, sent under the parameter name "v".
        /// </summary>
        public const string VersionValue = "5.87";
    }
}
