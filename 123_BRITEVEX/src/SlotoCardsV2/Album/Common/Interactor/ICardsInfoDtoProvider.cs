/*
 * Produces extended card info keyed by int from an array of set config DTOs, with the same
 * signature as IGetExtendedCardsInfoCommand.Execute.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public interface ICardsInfoDtoProvider
    {
        Task<Dictionary<int, ExtendedCardInfoDto>> ProvideCardsInfoDto(SetConfigDto[] sets);
    }
}
