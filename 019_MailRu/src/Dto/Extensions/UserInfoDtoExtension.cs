/*
 * Maps a UserInfoDto onto the public User model, building the avatar set and location on the way.
 */
namespace MailRu.Dto.Extensions
{
    using System.Collections.Generic;
    using Model;

    internal static class UserInfoDtoExtension
    {
        public static User ToUser( this UserInfoDto @this )
        {
            // @this is dereferenced directly, so a null DTO throws here, unlike ToLocation.
            return new User
            {
                Nick = @this.nick,
                FirstName = @this.first_name,
                LastName = @this.last_name,
                Id = @this.uid,
                Sex = @this.sex,
                FriendsCount = @this.friends_count,
                Avatar = ToAvatar( @this ),
                Location = @this.location.ToLocation(),
                AppInstalled = @this.app_installed.Equals( 1 )
            };
        }

        public static Avatar ToAvatar( this UserInfoDto @this )
        {
            // Picture URLs are keyed by pixel size, and SortedDictionary keeps them in ascending
            // order, smallest first. pic_small sits under 45 and pic under 90. Null URLs are
            // stored as they are.
            var avatars = new SortedDictionary<int, string>
            {
                {
                    22,
                    @this.pic_22
                },
                {
                    32,
                    @this.pic_32
                },
                {
                    40,
                    @this.pic_40
                },
                {
                    45,
                    @this.pic_small
                },
                {
                    50,
                    @this.pic_50
                },
                {
                    90,
                    @this.pic
                },
                {
                    128,
                    @this.pic_128
                },
                {
                    180,
                    @this.pic_180
                },
                {
                    190,
                    @this.pic_190
                }
            };
            // pic_big is passed separately from the sized set.
            return new Avatar( @this.pic_big, avatars );
        }
    }
}
