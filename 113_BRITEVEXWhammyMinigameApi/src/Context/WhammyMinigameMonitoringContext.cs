using SF.Common.UI;

/// <summary>
/// Context for the Whammy minigame
/// </summary>
namespace BRITEVEX.WhammyMinigame.Api.Context
{
	public class WhammyMinigameMonitoringContext : IWhammyMinigameMonitoringContext
    {
        /// <summary>
        /// Carries only the view context and no game id; a null argument is stored unchecked.
        /// </summary>
        public WhammyMinigameMonitoringContext (IViewContext viewContext)
		{
            ViewContext = viewContext;
        }

        /* 
         * Context for the view.
         */
        public IViewContext ViewContext { get; }
	}
}
