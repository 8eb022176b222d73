// Written from the program's callers: BRITEVEX.Contracts.RateUs.IRateUsCheckCommand, the check after a mega win (125's
// HandlePostMegaWinPopupsCommand) or a bonus game's common win (EndBonusCompositeEventHandler) whether to ask the player
// to rate the game. The rate-us popup it would show is in no file of the program, so it asks nothing: false, and the
// caller's flow goes on (after a mega win, to the gifts trigger).
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Contracts.RateUs
{
    public class RateUsCheckCommand : IRateUsCheckCommand
    {
        public Task<bool> Execute(ControllerBase controller) => Task.FromResult(false);
    }
}
