// The card ids the player has asked a wall for and not yet received, as the cards feature tells them.
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.Wall.WallTrade.Service;

namespace BRITEVEX.Wall.WallTrade.Controller
{
    public class WallTradeActiveRequestController : ControllerBase
    {
        private readonly IWallTradeActiveRequestService _activeRequestService;

        public WallTradeActiveRequestController(IWallTradeActiveRequestService activeRequestService)
        {
            _activeRequestService = activeRequestService;
        }

        public Task<long[]> GetSlotoCardsActiveRequest(string wallId) => _activeRequestService.GetSlotoCardsActiveRequest(wallId);
    }
}
