using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.History.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.History.Common.Service
{
    /// <summary>
    /// The history service the album's callers get: the history service's answers, with the unseen cards count
    /// asked once until the player has seen the history (a new last-seen date asks it again).
    /// </summary>
    internal class CardsHistoryServiceDecorator : ICardsHistoryService
    {
        private readonly CardsHistoryService _service;
        private Task<object> _recentCardsState;

        public CardsHistoryServiceDecorator(CardsHistoryService service)
        {
            _service = service;
        }

        public Task<CardsHistoryDto> GetAlbumHistoryState() => _service.GetAlbumHistoryState();

        public Task<object> GetRecentCardsState()
        {
            var state = _recentCardsState;
            if (state == null || state.IsFaulted || state.IsCanceled)
                _recentCardsState = state = _service.GetRecentCardsState();
            return state;
        }

        public Task UpdateHistoryCardsDate(string timeStamp)
        {
            _recentCardsState = null;
            return _service.UpdateHistoryCardsDate(timeStamp);
        }
    }
}
