/*
 * Converts an AlbumRewardDto into the AlbumReward model in one synchronous call.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public interface IAlbumRewardBuilder
    {
        AlbumReward Build(AlbumRewardDto albumConfigDto);
    }
}
