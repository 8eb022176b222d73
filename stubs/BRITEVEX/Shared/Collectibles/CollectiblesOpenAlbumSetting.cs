// Stand-in for the shared collectibles library's album opening settings (BRITEVEX.Shared.Collectibles.CollectiblesOpenAlbumSetting):
// where the album opens from, the albums and set it opens at, and what follows.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.Shared.Collectibles
{
    public class CollectiblesOpenAlbumSetting
    {
        private CollectiblesOpenAlbumSetting(CollectiblesOpenAlbumSource source, CollectiblesOpenAlbumPostAction postAction, int affectedSet)
        {
            CollectiblesOpenAlbumSource = source;
            CollectiblesOpenAlbumPostAction = postAction;
            AffectedSet = affectedSet;
            AffectedAlbums = new int[0];
        }

        public CollectiblesOpenAlbumSource CollectiblesOpenAlbumSource { get; }

        public CollectiblesOpenAlbumPostAction CollectiblesOpenAlbumPostAction { get; }

        /// <summary>The set to open at; 0 for none.</summary>
        public int AffectedSet { get; }

        public int[] AffectedAlbums { get; private set; }

        public static CollectiblesOpenAlbumSetting ToGallery(CollectiblesOpenAlbumSource source) =>
            new CollectiblesOpenAlbumSetting(source, CollectiblesOpenAlbumPostAction.None, 0);

        /// <summary>Opens at the set of the first ace card among the given cards, in that card's album.</summary>
        public static CollectiblesOpenAlbumSetting ToAceSet(IEnumerable<CardModel> cards, CollectiblesOpenAlbumSource source)
        {
            var aceCard = cards.FirstOrDefault(card => card.IsAceCard);
            var setting = new CollectiblesOpenAlbumSetting(source, CollectiblesOpenAlbumPostAction.None, aceCard?.SetId ?? 0);
            return aceCard == null ? setting : setting.WithAffectedAlbums(aceCard.AlbumId);
        }

        public CollectiblesOpenAlbumSetting WithAffectedAlbums(params int[] albumIds)
        {
            AffectedAlbums = albumIds ?? new int[0];
            return this;
        }
    }
}
