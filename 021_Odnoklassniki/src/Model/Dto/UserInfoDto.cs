/*
 * Current-user record with the same fields as a friend, which ToUser converts to a User.
 */
namespace Odnoklassniki.Model.Dto
{
    internal class UserInfoDto
    {
        public string age;
        public string first_name;
        public string last_name;
        public string name;
        public string uid;
    }
}
