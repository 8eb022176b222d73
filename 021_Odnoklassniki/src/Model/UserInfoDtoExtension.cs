/*
 * Converts user and friend DTOs to the API model types field by field, passing age, first name,
 * last name, name and uid in that constructor order.
 */
using Odnoklassniki.Api.Model;
using Odnoklassniki.Model.Dto;

namespace Odnoklassniki.Model
{
    internal static class UserInfoDtoExtension
    {
        public static User ToUser(this UserInfoDto userDto)
        {
            var name = userDto.name;
            var uid = userDto.uid;
            return new User(userDto.age, userDto.first_name, userDto.last_name, name, uid);
        }

        public static Friend ToFriend(this UserFriendDto friendDto)
        {
            var uid = friendDto.uid;
            var name = friendDto.name;
            var first_name = friendDto.first_name;
            var last_name = friendDto.last_name;
            return new Friend(friendDto.age, first_name, last_name, name, uid);
        }

        public static Friend[] ToFriends(this UserFriendDto[] friendDtos)
        {
            // The result has the same length and order as the input. A null array throws on
            // Length, and a null element throws inside ToFriend when its fields are read.
            var friends = new Friend[friendDtos.Length];
            for (var i = 0; i < friendDtos.Length; i++)
            {
                friends[i] = friendDtos[i].ToFriend();
            }
            return friends;
        }
    }
}
