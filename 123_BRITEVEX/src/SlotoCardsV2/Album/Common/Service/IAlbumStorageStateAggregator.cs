/*
 * Combines the stored state of the listed iterations into one StorageAlbumIterationStateDto,
 * synchronously.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Service
{
    public interface IAlbumStorageStateAggregator
    {
        StorageAlbumIterationStateDto AggregateIterations(StorageAlbumStateDto storageAlbumStateDto, int[] iterations);
    }
}
