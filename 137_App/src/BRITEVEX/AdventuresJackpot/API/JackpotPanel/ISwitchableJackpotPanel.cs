using SF.Common.Controllers.Infra;

namespace BRITEVEX.AdventuresJackpot.API.JackpotPanel
{
    /// <summary>
    /// The jackpot panel's controller: shows how many of the jackpots the chosen difficulty can win.
    /// </summary>
    public interface ISwitchableJackpotPanel : IControllerBase
    {
        void SetAvailableJackpotsAmount(int jackpotsAmount);
    }
}
