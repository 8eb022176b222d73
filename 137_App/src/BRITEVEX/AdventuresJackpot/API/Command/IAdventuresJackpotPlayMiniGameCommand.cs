using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.AdventuresJackpot.API.Enum;

namespace BRITEVEX.AdventuresJackpot.API.Command
{
    /// <summary>
    /// Plays one jackpot wheel (its id) on the caller's controller, with the wheel look of the adventure's priority; true
    /// when the wheel was played.
    /// </summary>
    public interface IAdventuresJackpotPlayMiniGameCommand
    {
        Task<bool> Execute(IControllerBase controller, string jackpotWheelId, int priority, LaunchSource launchSource);
    }
}
