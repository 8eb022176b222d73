/*
 * Remote method names that WithMandatoryFields places in the method parameter. UrlResolver picks
 * one per request, and the popup name goes to the invite dialog URL.
 */
namespace MailRu.Url
{
    internal class MethodNames
    {
        public const string JsApiPopup = "jsapi.popup";
        public const string FriendsGetOnline = "friends.getOnline";
        public const string FriendsGet = "friends.get";
        public const string FriendsGetAppUsers = "friends.getAppUsers";
        public const string StreamShare = "stream.share";
        public const string UserHasAppPermission = "users.hasAppPermission";
        public const string UsersGetInfo = "users.getInfo";
        public const string GuestBookPost = "guestbook.post";
    }
}
