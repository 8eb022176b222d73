/*
 * Exposes the fixed list of album ids 29 and 30 through a getter-only property.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Loading.Interactor
{
    using System.Collections.Generic;

    public static class GalleryShinableAlbumsMap
    {
        public static List<int> ShinableAlbumIds => _shinableAlbumIds;

        private static readonly List<int> _shinableAlbumIds = new List<int>() {29,30};
    }
}
