/*
 * Carries the view context and target screen into a built arena feature; the view context may be
 * null, because the feature controller passes null for the top panel.
 */
using SF.Common.UI;

namespace BRITEVEX.LevelRushRally.Arena.Bootstrap
{
    public class LevelRushRallyArenaContext : ILevelRushRallyArenaContext
    {
        public LevelRushRallyArenaContext(IViewContext viewContext, LevelRushRallyArenaTargetScreen targetScreen)
        {
            ViewContext = viewContext;
            Source = targetScreen;
        }
        
        public IViewContext ViewContext { get; }
        public LevelRushRallyArenaTargetScreen Source { get; }
    }
}
