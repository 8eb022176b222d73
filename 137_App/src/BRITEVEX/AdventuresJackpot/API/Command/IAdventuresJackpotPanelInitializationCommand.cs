using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using BRITEVEX.AdventuresJackpot.API.JackpotPanel;

namespace BRITEVEX.AdventuresJackpot.API.Command
{
    /// <summary>
    /// Puts the jackpot panel into the container, as a child of the caller's controller; null when the feature is off.
    /// 125/Adventures' map (an older caller) gives no isMinimizable: its panel is not minimizable.
    /// </summary>
    public interface IAdventuresJackpotPanelInitializationCommand
    {
        ISwitchableJackpotPanel TryExecute(IControllerBase controller, ContainerNode container, bool isMinimizable = false);
    }
}
