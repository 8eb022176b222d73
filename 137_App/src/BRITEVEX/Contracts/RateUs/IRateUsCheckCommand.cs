// Written from the program's callers: BRITEVEX.Contracts.RateUs.IRateUsCheckCommand, the check after a big win whether to ask the
// player to rate the game (under the controller given); true when it asked (its controller is then shown).
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Contracts.RateUs
{
    public interface IRateUsCheckCommand
    {
        Task<bool> Execute(ControllerBase controller);
    }
}
