// Stand-in for the shared collectibles library's album opening source (BRITEVEX.Shared.Collectibles.CollectiblesOpenAlbumSource):
// where the album was opened from, by the name analytics and SlotoCardsV2's gallery open source converter read.
namespace BRITEVEX.Shared.Collectibles
{
    public sealed class CollectiblesOpenAlbumSource
    {
        public static readonly CollectiblesOpenAlbumSource Gallery = new CollectiblesOpenAlbumSource("gallery");
        public static readonly CollectiblesOpenAlbumSource CardsReceived = new CollectiblesOpenAlbumSource("cards_received_popup");
        public static readonly CollectiblesOpenAlbumSource RootController = new CollectiblesOpenAlbumSource("root_controller");

        private CollectiblesOpenAlbumSource(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString() => Name;
    }
}
