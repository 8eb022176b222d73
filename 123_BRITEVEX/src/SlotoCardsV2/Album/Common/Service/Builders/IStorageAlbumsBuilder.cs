/*
 * Builds an AlbumCollection from a StorageAlbumCollectionDto, the storage-side counterpart of
 * IAlbumCollectionBuilder.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Service.Builders
{
    public interface IStorageAlbumsBuilder
    {
        AlbumCollection Build(StorageAlbumCollectionDto albumConfigDto);
    }
}
