/*
 * Passes each history call straight to the storage service and returns its task unchanged. The
 * decorator in this feature wraps this class to reuse the recent cards state.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.History.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.History.Common.Service
{
    /// <summary>
    /// The cards history of the collectibles server, asked through the storage service's calls.
    /// </summary>
    internal class CardsHistoryService : ICardsHistoryService
    {
        private readonly CardsHistoryStorageService _storageService;

        public CardsHistoryService(CardsHistoryStorageService storageService)
        {
            _storageService = storageService;
        }

        /// <summary>
        /// Nothing is cached or checked here; whatever the storage service answers, including a
        /// fault, reaches the caller.
        /// </summary>
        public Task<CardsHistoryDto> GetAlbumHistoryState() => _storageService.GetAlbumHistoryState();

        public Task<object> GetRecentCardsState() => _storageService.GetRecentCardsState();

        public Task UpdateHistoryCardsDate(string timeStamp) => _storageService.UpdateHistoryCardsDate(timeStamp);
    }
}
