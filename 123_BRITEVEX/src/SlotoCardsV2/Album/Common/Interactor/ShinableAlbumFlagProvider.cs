/*
 * Reports whether a regular album id is listed in GalleryShinableAlbumsMap.ShinableAlbumIds.
 */
using BRITEVEX.SlotoCardsV2.Album.Loading.Interactor;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public class ShinableAlbumFlagProvider : IShinableAlbumFlagProvider
    {
        public bool IsShinableAvailableByRegularAlbumId(int albumId)
        {
            return GalleryShinableAlbumsMap.ShinableAlbumIds.Contains(albumId);
        }
    }
}
