// Written from the program's callers: the check after a win (a bonus game's, a big win's) whether to ask the player to rate
// the game (IRateUsCheckCommand, implemented by no file). The rate-us prompt itself (its popup and the rules of when to show
// it) is in no file, so the check asks nothing: it answers that no prompt was shown, and the caller's flow goes on.
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Contracts.RateUs
{
    public class RateUsCheckCommand : IRateUsCheckCommand
    {
        public Task<bool> Execute(ControllerBase controller) => Task.FromResult(false);
    }
}
