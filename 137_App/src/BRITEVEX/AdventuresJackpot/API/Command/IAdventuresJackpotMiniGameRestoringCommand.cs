using System.Threading;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.AdventuresJackpot.API.Enum;

namespace BRITEVEX.AdventuresJackpot.API.Command
{
    /// <summary>
    /// Plays the jackpot wheels the server still holds for the player, when an earlier play failed.
    /// </summary>
    public interface IAdventuresJackpotMiniGameRestoringCommand
    {
        Task<RestoringResult> Execute(IControllerBase controller, int priority, CancellationToken token);
    }
}
