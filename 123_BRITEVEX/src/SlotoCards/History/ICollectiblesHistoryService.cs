/*
 * Returns history models rather than DTOs; the album service is passed in per call, and
 * UpdateHistoryLastView takes a DateTime.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCards.API.Service;
using BRITEVEX.SlotoCards.History.Model;

namespace BRITEVEX.SlotoCards.History
{
    public interface ICollectiblesHistoryService
    {
        Task<HistoryReceivedCardsModel> GetHistoryReceivedCardsModel(ICollectiblesAlbumService collectiblesAlbumService);
        Task<HistoryCounterModel> GetHistoryNewCards();
        Task UpdateHistoryLastView(System.DateTime maxCardDate);
    }
}
