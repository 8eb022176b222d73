/*
 * Turns the gallery endpoint's album list into an AlbumCollection, mapping state strings to
 * AlbumInfoState. It uses restartCount as the iteration only for albums whose id is at or above a
 * threshold read once from dynamic config.
 */
using System;
using System.Linq;
using DynamicConfig;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Service.Builders
{
    public class AlbumCollectionBuilder : IAlbumCollectionBuilder
    {
        private readonly int _minimumSupportedAlbumWithIterations;

        public AlbumCollectionBuilder(IDynamicConfig dynamicConfig)
        {
            _minimumSupportedAlbumWithIterations =
                dynamicConfig.Get<int>("collectibles:minimum_supported_album_with_iterations");
        }

        public AlbumCollection Build(AlbumCollectionDto collectionDto)
        {
            var collectioninfo = collectionDto.albums.Select(
                dto =>
                {
                    // The source DTO has no completion or strategy data, so every album is
                    // completed, limited, has zero unique cards and zero reached iteration, and
                    // allows one iteration.
                    var unlimitedIterationStrategyType = IterationStrategyType.Limited;
                    var albumIsCompleted = true;
                    
                    // With a threshold of 10, album 12 with restartCount 3 gets iteration 3 while
                    // album 8 gets 0.
                    return new AlbumInfo(
                        dto.id,
                        dto.id >= _minimumSupportedAlbumWithIterations ? dto.restartCount : 0,
                        ConvertToAlbumInfoState(dto.state),
                        dto.millisecondsToClose,
                        0,
                        0,
                        1,
                        albumIsCompleted,
                        unlimitedIterationStrategyType);
                });

            // ToList runs the lazy Select now, so each expiry time is fixed at this call.
            return new AlbumCollection(collectioninfo.ToList());
        }

        private AlbumInfoState ConvertToAlbumInfoState(string state)
        {
            // Case-insensitive, so "opened" maps to Opened, and unlisted text maps to Unknown.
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
    }
}
