/*
 * REST method names sent as the method parameter. UriResolver also puts each name into the
 * signature's prehash, so the parameter and the signature must use the same constant.
 */
namespace Odnoklassniki.Old.Model.Dto
{
    internal class MethodNames
    {
        public const string CurrentUser = "users.getCurrentUser";
        public const string UserFriendsIds = "friends.get";
        public const string UserFriends = "users.getInfo";
        public const string UserOnlineFriends = "friends.getOnline";
        public const string UserAppFriends = "friends.getAppUsers";
        public const string AppInvite = "friends.appInvite";
        public const string AppPermission = "users.hasAppPermission";
        public const string PostToWall = "mediatopic.post";
    }
}
