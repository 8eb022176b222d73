/*
 * Exposes a collection's regular and shiny album storages for reading.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Storage
{
    public interface ICollectionAlbumStorage
    {
        IAlbumStorage RegularAlbumStorage { get; }
        IAlbumStorage ShinyAlbumStorage { get; }
    }
}
