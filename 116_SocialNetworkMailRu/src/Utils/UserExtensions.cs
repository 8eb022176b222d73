/*
 * Builds the shared user and friend models from a Mail.Ru User. Fields that Mail.Ru does not
 * provide are filled with fixed empty values.
 */
using SocialNetwork.Features;

namespace SocialNetwork.MailRu.Utils
{
    using global::MailRu.Model;

    public static class UserExtensions
    {
        public static SocialNetworkUser ToSocialNetworkUser(this User user, string accessToken, string avatarUrl)
        {
            // Email, FriendsInAppCount and LikedPages are always empty or zero. Name takes the
            // nick, and user.Location must be non-null.
            return new SocialNetworkUser
            {
                AccessToken = accessToken,
                City = user.Location.City,
                Country = user.Location.Country,
                Email = string.Empty,
                FirstName = user.FirstName,
                LastName = user.LastName,
                FriendsCount = user.FriendsCount,
                FriendsInAppCount = 0,
                Gender = user.Sex.ToGender(),
                Id = user.Id,
                LikedPages = new string[0],
                Name = user.Nick,
                AvatarUrl = avatarUrl
            };
        }

        public static SocialNetworkFriend ToSocialNetworkFriend(this User user, int pictureWidth, int pictureHeight)
        {
            // FullName takes the nick rather than joining the first and last names. IsAppUser
            // mirrors AppInstalled, and the avatar is sized by the caller.
            return new SocialNetworkFriend
            {
                FirstName = user.FirstName,
                LastName = user.LastName,
                Id = user.Id,
                PictureUrl = user.Avatar.GetUrl(pictureWidth, pictureHeight),
                FullName = user.Nick,
                IsAppUser = user.AppInstalled
            };
        }
    }
}
