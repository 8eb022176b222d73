/*
 * Uses the bottom freespin indicator as the primary indicator. After the base constructor stores
 * the bottom facade as the secondary indicator, this copies it into the primary slot.
 */
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    public class FreespinIndicatorAtBottomPresenter : FreespinIndicatorPresenter
    {
        public FreespinIndicatorAtBottomPresenter(GameEnvironment gameEnvironment, MachinesEventAggregator eventAggregator, IFreespinIndicator freespinIndicator) 
            : base(gameEnvironment, eventAggregator, freespinIndicator)
        {
            SetActiveBottomFsIndicator(gameEnvironment);
        }

        private static void SetActiveBottomFsIndicator(GameEnvironment gameEnvironment)
        {
            // Runs after the base constructor, so the secondary slot already holds the new facade.
            gameEnvironment.PrimaryFreeSpinIndicator = gameEnvironment.SecondaryFreeSpinIndicator;
        }
    }
}
