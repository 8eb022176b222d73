using SF.Common.UI;

namespace BRITEVEX.LevelRushRally.Arena.Bootstrap
{
    /// <summary>
    /// Opening context for the arena and the screen to land on.
    /// </summary>
    public interface ILevelRushRallyArenaContext
    {
        IViewContext ViewContext { get; }
        LevelRushRallyArenaTargetScreen Source { get; }
    }

    public enum LevelRushRallyArenaTargetScreen
    {
        Default,
        MilestoneSucceed,
        // The arena presenter opens its intro and challenge for Arena, which every opening asks as Default: one value
        // (guessed from the callers).
        Arena = Default
    }
}
