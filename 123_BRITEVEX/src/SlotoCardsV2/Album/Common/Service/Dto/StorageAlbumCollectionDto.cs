/*
 * Brief album list from the storage service, one entry per album, converted into AlbumInfo by
 * StorageAlbumsBuilder.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto
{
    public class StorageAlbumCollectionDto
    {
        public StorageAlbumCollectionAlbumDto[] briefAlbums;
    }

    public class StorageAlbumCollectionAlbumDto
    {
        public int id;
        public int iteration;
        public int uniqueCardsCollected;
        /// <summary>
        /// Remaining milliseconds, added to the current UTC time when the AlbumInfo is built.
        /// </summary>
        public float remainingTimeMs;
        public string albumState;
        public int iterationsAmountLimit;
        public bool isAlbumCompleted;
        public string iterationStrategy;
    }
}
