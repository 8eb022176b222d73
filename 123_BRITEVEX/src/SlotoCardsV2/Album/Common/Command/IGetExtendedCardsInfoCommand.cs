/*
 * Turns an array of set config DTOs into extended card info, returned as a dictionary keyed by
 * int.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;


namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public interface IGetExtendedCardsInfoCommand
    {
        Task<Dictionary<int, ExtendedCardInfoDto>> Execute(SetConfigDto[] sets);
    }
}
