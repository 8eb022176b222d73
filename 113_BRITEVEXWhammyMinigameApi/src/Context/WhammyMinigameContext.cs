using SF.Common.UI;

/// <summary>
/// Context for the Whammy minigame
/// </summary>
namespace BRITEVEX.WhammyMinigame.Api.Context
{
	public class WhammyMinigameContext : IWhammyMinigameContext
    {
        /// <summary>
        /// Neither argument is checked, so null view context or game id passes straight through.
        /// </summary>
        public WhammyMinigameContext (IViewContext viewContext, string gameId)
		{
            ViewContext = viewContext;
			// Both values are read-only after construction; a different game needs a new context.
			GameId = gameId;
		}

        /* 
         * Context for the view.
         */
        public IViewContext ViewContext { get; }

        /* 
         * ID of game.
         */
        public string GameId { get; }
	}
}
