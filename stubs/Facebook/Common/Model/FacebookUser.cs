// Stand-in for Facebook.Common.Model's FacebookUser, FacebookFriend, Gender and AppRequestResult (the maker's Facebook framework, not in the tree).
using Facebook.Common.Extensions;

namespace Facebook.Common.Model
{
    public class FacebookUser
    {
        AccessToken _authToken;

        public string Id { get; set; }
        public string Name { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public Gender Gender { get; set; }
        public int FriendsCount { get; set; }
        public int FriendsInAppCount { get; set; }
        public string[] LikedPages { get; set; }
        public string[] Permissions { get; set; }
        /// <summary>Cursor to the second page of the friends edge, or empty when the first page was the last.</summary>
        public string AfterCursor { get; set; }
        public AccessToken AccessToken { get; set; }

        /// <summary>The token the game's server authenticates the user with: the access token unless another was set.</summary>
        public AccessToken AuthToken
        {
            get => _authToken ?? AccessToken;
            set => _authToken = value;
        }
    }

    public class FacebookFriend
    {
        public string Id { get; set; }
        public string FullName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public bool IsAppUser { get; set; }
        public string PictureUrl { get; set; }
    }

    public enum Gender
    {
        Undefined,
        Male,
        Female,
        Other
    }

    public class AppRequestResult
    {
        public AppRequestResult(string requestId, string[] requestRecipients)
        {
            RequestId = requestId;
            RequestRecipients = requestRecipients;
        }

        public string RequestId { get; }
        public string[] RequestRecipients { get; }
    }
}
