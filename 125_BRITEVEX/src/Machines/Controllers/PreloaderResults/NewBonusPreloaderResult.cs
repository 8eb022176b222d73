/*
 * A bonus preloader result that also carries the mini-game instance prepared by the strategy.
 */
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Controllers.PreloaderResults
{
    public class NewBonusPreloaderResult:BonusPreloaderResultBase
    {
        public MiniGameBaseNewEngine MiniGameInstance;
    }
}
