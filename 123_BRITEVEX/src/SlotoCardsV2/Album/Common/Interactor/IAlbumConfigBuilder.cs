/*
 * Assembles an AlbumConfig synchronously from the album config DTO, the limited-cards DTO,
 * extra-reward strings keyed by int and extended card info keyed by int; Build is not async, so
 * every input must be fetched before the call.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;
using ExtendedCardInfoDto = BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto.ExtendedCardInfoDto;


namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public interface IAlbumConfigBuilder
    {
        AlbumConfig Build(AlbumConfigDto albumConfigDto, LimitedCardsDto limitedCardsDto,
            Dictionary<int, string> setsExtraRewardUrls, Dictionary<int, ExtendedCardInfoDto> extendedCardsInfo);
    }
}
