/*
 * Answers synchronously whether the shinable variant is available for a regular album id.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public interface IShinableAlbumFlagProvider
    {
        bool IsShinableAvailableByRegularAlbumId(int albumId);
    }
}
