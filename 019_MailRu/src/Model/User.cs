/*
 * Public user model built from UserInfoDto; ToString gives the first name, the nick in quotes, the
 * last name and the id, separated by spaces.
 */
namespace MailRu.Model
{
    public class User
    {
        public string Nick;
        public string FirstName;
        public string LastName;
        public string Id;
        public int Sex;
        public int FriendsCount;
        public Avatar Avatar;
        public Location Location;
        public bool AppInstalled;

        public override string ToString()
        {
            return $"{FirstName} \"{Nick}\" {LastName} {Id}";
        }
    }
}
