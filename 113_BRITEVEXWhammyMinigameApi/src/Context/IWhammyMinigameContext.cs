using SF.Common.UI;

namespace BRITEVEX.WhammyMinigame.Api.Context
{
    /// <summary>
    /// Whammy minigame context.
    /// </summary>
    public interface IWhammyMinigameContext
    {
        /* 
         * Context for the view.
         */
        IViewContext ViewContext { get; }

        /* 
         * ID of game.
         */
        string GameId { get; }
    }
}
