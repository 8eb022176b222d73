/*
 * Turns the storage service's brief album list into an AlbumCollection. Iteration, unique card
 * count, iteration limit, completion and remaining time are copied into each AlbumInfo, while
 * state and iteration strategy strings are parsed. Albums below the configured minimum id get 0
 * for both iteration and maximum reached iteration.
 */
using System.Linq;
using DynamicConfig;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Service.Builders
{
    /// <summary>
    /// Создает <see cref="AlbumCollection"/> на основе DTO сервиса хранения альбомов.
    /// </summary>
    public class StorageAlbumsBuilder : IStorageAlbumsBuilder
    {
        private readonly int _minimumSupportedAlbumWithIterations;

        public StorageAlbumsBuilder(IDynamicConfig dynamicConfig)
        {
            // Read once at construction, so later config changes do not reach this instance.
            _minimumSupportedAlbumWithIterations =
                dynamicConfig.Get<int>("collectibles:minimum_supported_album_with_iterations");
        }

        public AlbumCollection Build(StorageAlbumCollectionDto collectionDto)
        {
            var albumInfos = collectionDto.briefAlbums.Select(
                dto =>
                {
                    // Iteration and maximum reached iteration both come from dto.iteration. With a
                    // threshold of 10, album 12 at iteration 4 gets 4 for both and album 8 gets 0
                    // for both.
                    return new AlbumInfo(
                        dto.id,
                        dto.id >= _minimumSupportedAlbumWithIterations ? dto.iteration : 0,
                        ConvertToAlbumInfoState(dto.albumState),
                        dto.remainingTimeMs,
                        dto.uniqueCardsCollected,
                        dto.id >= _minimumSupportedAlbumWithIterations ? dto.iteration : 0,
                        dto.iterationsAmountLimit,
                        dto.isAlbumCompleted,
                        ConvertToIterationStrategy(dto.iterationStrategy));
                });

            // ToList evaluates the Select now, fixing each album's expiry relative to this call.
            return new AlbumCollection(albumInfos.ToList());
        }

        private AlbumInfoState ConvertToAlbumInfoState(string state)
        {
            // Case-insensitive match; unrecognized text becomes Unknown.
            switch (state.ToUpperInvariant())
            {
                case "CLOSED":
                    return AlbumInfoState.Closed;

                case "OPENED":
                    return AlbumInfoState.Opened;

                case "UPCOMING":
                    return AlbumInfoState.Upcoming;

                default:
                    return AlbumInfoState.Unknown;
            }
        }

        private IterationStrategyType ConvertToIterationStrategy(string iterationStrategyStr)
        {
            // Null or empty means limited, so only "unlimited" in any letter case yields
            // Unlimited, and every other value falls back to Limited.
            if (string.IsNullOrEmpty(iterationStrategyStr))
            {
                return IterationStrategyType.Limited;
            }

            switch (iterationStrategyStr.ToUpperInvariant())
            {
                case "UNLIMITED":
                    return IterationStrategyType.Unlimited;

                case "LIMITED":
                    return IterationStrategyType.Limited;

                default:
                    return IterationStrategyType.Limited;
            }
        }
    }
}
