namespace BRITEVEX.Profile.API.Events.Params
{
    /// <summary>A player whose avatar URL is asked: the avatar's icon index (none for a social photo) and the social photo URL.</summary>
    public class UserAvatarGettingParam
    {
        public UserAvatarGettingParam(string userId, string iconIdx, string socialPhotoUrl)
        {
            UserId = userId;
            IconIdx = iconIdx;
            SocialPhotoUrl = socialPhotoUrl;
        }

        public string UserId { get; }

        public string IconIdx { get; }

        public string SocialPhotoUrl { get; }
    }
}
