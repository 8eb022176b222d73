/*
 * Fetches limited-cards info for an album id as a DTO, one of the inputs IAlbumConfigBuilder.Build
 * takes.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Service
{
    public interface ILimitedCardsService
    {
        Task<LimitedCardsDto> GetLimitedCardsInfo(int albumId);
    }
}
