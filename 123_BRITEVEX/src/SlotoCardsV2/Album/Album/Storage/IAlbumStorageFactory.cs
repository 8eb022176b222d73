/*
 * Hands out writable album storage through Create.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Storage
{
    public interface IAlbumStorageFactory
    {
        IAlbumStorageMutable Create();
    }
}
