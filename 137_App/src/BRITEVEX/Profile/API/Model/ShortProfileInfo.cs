namespace BRITEVEX.Profile.API.Model
{
    /// <summary>A player's short profile: id, name and avatar (as the server gives it, then as a URL once resolved).</summary>
    public class ShortProfileInfo
    {
        public static readonly ShortProfileInfo Empty = new ShortProfileInfo(0, string.Empty, string.Empty);

        public ShortProfileInfo(long userId, string name, string avatarUrl)
        {
            UserId = userId;
            Name = name;
            AvatarUrl = avatarUrl;
        }

        public long UserId { get; }

        public string Name { get; }

        public string AvatarUrl { get; private set; }

        public void SetAvatarUrl(string avatarUrl)
        {
            AvatarUrl = avatarUrl;
        }
    }
}
