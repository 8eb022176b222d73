namespace BRITEVEX.SlotoCardsV2.Common.Model.Config
{
    /// <summary>
    /// A set of an album as the server configures it: its cards, images, whether it is branded, and the image of its
    /// extra reward.
    /// </summary>
    public class SetConfig
    {
        public SetConfig(int id, string name, CardConfig[] cardConfigs, string imageUrl, string backgroundUrl, string titleLogoUrl,
            bool branded, string extraRewardAssetUrl)
        {
            Id = id;
            Name = name;
            Cards = cardConfigs ?? new CardConfig[0];
            ImageUrl = imageUrl;
            BackgroundUrl = backgroundUrl;
            TitleLogoUrl = titleLogoUrl;
            Branded = branded;
            ExtraRewardImage = extraRewardAssetUrl;
        }

        public int Id { get; }

        public string Name { get; }

        public CardConfig[] Cards { get; }

        public string ImageUrl { get; }

        public string BackgroundUrl { get; }

        public string TitleLogoUrl { get; }

        public bool Branded { get; }

        /// <summary>The URL of the extra reward's image (empty when the set has none).</summary>
        public string ExtraRewardImage { get; }
    }
}
