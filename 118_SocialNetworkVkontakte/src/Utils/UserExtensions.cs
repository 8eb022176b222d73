/*
 * Builds the shared user and friend models from VK output types. Fields the VK data here does not
 * supply get fixed defaults instead of null, and both friend overloads produce the same shape,
 * differing only in where the picture comes from.
 */
using SocialNetwork.Features;

namespace SocialNetwork.Vkontakte.Utils
{
    public static class UserExtensions
    {
        /// <summary>
        /// Email is always empty, both friend counts are zero and LikedPages is an empty array; the
        /// avatar URL comes from the caller, so GetMe and VkontakteUserConverter each supply it
        /// their own way.
        /// </summary>
        public static SocialNetworkUser ToSocialNetworkUser(this global::Vkontakte.DTOs.Output.User user, string accessToken, string avatarUrl)
        {
            return new SocialNetworkUser
            {
                Id = user.Id.ToString(),
                AccessToken = accessToken,
                Name = user.Nickname ?? string.Empty,
                FirstName = user.FirstName,
                LastName = user.LastName,
                City = user.City?.Title,
                Country = user.Country?.Title,
                Email = string.Empty,
                Gender = user.Sex.ToGender(),
                FriendsCount = 0,
                FriendsInAppCount = 0,
                LikedPages = new string[0],
                AvatarUrl = avatarUrl
            };
        }

        public static SocialNetworkFriend ToSocialNetworkFriend(this global::Vkontakte.DTOs.Output.Friend user)
        {
            return new SocialNetworkFriend
            {
                Id = user.Id.ToString(),
                FirstName = user.FirstName,
                LastName = user.LastName,
                FullName = $"{user.FirstName} {user.LastName}",
                PictureUrl = user.SmallPhotoUrl,
                IsAppUser = false
            };
        }

        /// <summary>
        /// MinUser gives no photo here, so PictureUrl is empty; FullName joins the names with one
        /// space, e.g. "Ann" and "Lee" give "Ann Lee".
        /// </summary>
        public static SocialNetworkFriend ToSocialNetworkFriend(this global::Vkontakte.DTOs.Output.MinUser user)
        {
            return new SocialNetworkFriend
            {
                Id = user.Id.ToString(),
                FirstName = user.FirstName,
                LastName = user.LastName,
                FullName = $"{user.FirstName} {user.LastName}",
                PictureUrl = string.Empty,
                IsAppUser = false
            };
        }
    }
}
