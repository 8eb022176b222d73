using System.Linq;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCards.MainGallery.Model
{
    /// <summary>
    /// Builds the legacy gallery's album collection from the collection endpoint's answer: each album with its id, its
    /// state (closed, opened or upcoming, in any case; any other reads as Unknow), time to close and restart
    /// count. A collection with no albums gives an empty album list.
    /// </summary>
    public class AlbumCollectionBuilder
    {
        public AlbumCollectionModel Build(AlbumCollectionDto dto)
        {
            var albums = (dto?.albums ?? new AlbumInfoDto[0])
                .Select(album => new AlbumInfo.Builder()
                    .WithId(album.id)
                    .WithState(ParseState(album.state))
                    .WithTimeToClose(album.millisecondsToClose)
                    .WithRestartCount(album.restartCount)
                    .WithAlbumRewards(new BRITEVEX.SlotoCards.API.Model.RewardCollectionModel[0])
                    .WithSets(new SetCollectionModel[0])
                    .WithCardStatus(CardStatusOfAlbum.Empty)
                    .WithCoverUrl(string.Empty)
                    .Build())
                .ToArray();

            return new AlbumCollectionModel.Builder()
                .WithId(dto?.id ?? 0)
                .WithAlbumInfo(albums)
                .WithRewards(new BRITEVEX.SlotoCards.API.Model.RewardCollectionModel[0])
                .WithBackgroundUrl(string.Empty)
                .Build();
        }

        private static AlbumInfoStates ParseState(string state)
        {
            switch ((state ?? string.Empty).ToUpperInvariant())
            {
                case "CLOSED":
                    return AlbumInfoStates.Closed;
                case "OPENED":
                    return AlbumInfoStates.Opened;
                case "UPCOMING":
                    return AlbumInfoStates.Upcoming;
                default:
                    return AlbumInfoStates.Unknow;
            }
        }
    }
}
