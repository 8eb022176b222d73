// Stand-in for SocialNetwork.Features.SocialNetworkUser (the signed-in user that 135's ISocialUserApiFeature.GetMe returns; not in the tree), with the members 136 fills.
namespace SocialNetwork.Features
{
    public class SocialNetworkUser
    {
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
        public string AvatarUrl { get; set; }
        public string AccessToken { get; set; }
        public string AuthorizationToken { get; set; }
        /// <summary>The authorization code a sign-in gave (077's Apple sign-in).</summary>
        public string AuthCode { get; set; }
    }
}
