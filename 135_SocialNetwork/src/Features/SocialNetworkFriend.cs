/*
 * Plain field holder for one friend: names, id, picture URL and app-user flag.
 */
namespace SocialNetwork.Features
{
    public class SocialNetworkFriend
    {
        public string FirstName;
        public string FullName;
        public string Id;
        public bool IsAppUser;
        public string LastName;
        public string PictureUrl;
    }
}
