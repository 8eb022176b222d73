using SF.Common.UI;

namespace BRITEVEX.WhammyMinigame.Api.Context
{
    /// <summary>
    /// Whammy minigame context.
    /// </summary>
    public interface IWhammyMinigameMonitoringContext
    {
        /* 
         * Context for the view.
         */
        IViewContext ViewContext { get; }
    }
}
