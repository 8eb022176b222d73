using System.Linq;

namespace BRITEVEX.SlotoCardsV2.Common.Model.Config
{
    /// <summary>
    /// An album as the server configures it: its sets (each with its cards) in the server's order, names and images.
    /// </summary>
    public class AlbumConfig
    {
        public AlbumConfig(int id, string name, SetConfig[] setConfigs, string imageUrl, string titleLogoUrl, bool craftingAvailable)
        {
            Id = id;
            Name = name;
            Sets = setConfigs ?? new SetConfig[0];
            ImageUrl = imageUrl;
            TitleLogoUrl = titleLogoUrl;
            CraftingAvailable = craftingAvailable;
        }

        public int Id { get; }

        public string Name { get; }

        public SetConfig[] Sets { get; }

        public string ImageUrl { get; }

        public string TitleLogoUrl { get; }

        public bool CraftingAvailable { get; }

        /// <summary>The card of that id in any of the album's sets, or null when the album has none.</summary>
        public CardConfig GetCard(int regularCardId) =>
            Sets.SelectMany(set => set.Cards).FirstOrDefault(card => card.Id == regularCardId);
    }
}
