/*
 * Fetches the history DTO and recent cards state asynchronously, and updates the history cards
 * date from a timestamp string.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.History.Common.Service.Dto;


namespace BRITEVEX.SlotoCardsV2.Album.History.Common.Service
{
    internal interface ICardsHistoryService
    {
        Task<CardsHistoryDto> GetAlbumHistoryState();
        /// <summary>
        /// Recent cards state comes back as object, the type IRecentCardsStateBuilder.Build
        /// accepts.
        /// </summary>
        Task<object> GetRecentCardsState();
        Task UpdateHistoryCardsDate(string timeStamp);
    }
}
