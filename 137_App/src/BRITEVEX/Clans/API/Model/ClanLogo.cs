namespace BRITEVEX.Clans.API.Model
{
    /// <summary>
    /// A clan's logo: its id and its image at three sizes; Empty when the clan has none.
    /// </summary>
    public class ClanLogo
    {
        public static readonly ClanLogo Empty = new ClanLogo(string.Empty, string.Empty, string.Empty, string.Empty);

        public ClanLogo(string id, string smallLogoUrl, string mediumLogoUrl, string bigLogoUrl)
        {
            Id = id;
            SmallLogoUrl = smallLogoUrl;
            MediumLogoUrl = mediumLogoUrl;
            BigLogoUrl = bigLogoUrl;
        }

        public string Id { get; }

        public string SmallLogoUrl { get; }

        public string MediumLogoUrl { get; }

        public string BigLogoUrl { get; }
    }
}
