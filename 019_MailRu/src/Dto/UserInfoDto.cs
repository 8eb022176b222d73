/*
 * Deserialized shape of one user record. RestMailRu reads it back as a list for the current user,
 * the friend lists and friend info, then turns each record into a User through ToUser. Some
 * flag-like values, such as has_pic and vip, are typed as strings, while others, such as is_online
 * and app_installed, are integers.
 */
namespace MailRu.Dto
{
    internal class UserInfoDto
    {
        public string uid;
        public string first_name;
        public string last_name;
        public string nick;
        public int sex;
        public string birthday;
        public int friends_count;
        public string has_pic;
        public string pic;
        public string pic_small;
        public string pic_big;
        public string pic_22;
        public string pic_32;
        public string pic_40;
        public string pic_50;
        public string pic_128;
        public string pic_180;
        public string pic_190;
        public int show_age;
        public int age;
        public int video_count;
        public int is_friend;
        public int is_online;
        public int follower;
        public string referer_id;
        public AppCountDto app_count;
        public string following;
        public string referer_type;
        public string last_visit;
        public int app_installed;
        public string status_text;
        public string has_my;
        public string is_verified;
        public string vip;
        public string link;
        public LocationDto location;
    }
}
