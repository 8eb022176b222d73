/*
 * Swaps in the game's own total-win presenter, built from the panel as info block, the panel
 * component as reel-state provider, and the panel's frame pulse, bet manager, state machine and
 * slot state.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;

namespace BRITEVEX.Machines.Games.Game488.Slot.BottomPanel
{
    public class ChasingFirefliesBottomPanelPresenteryFactory : FeatureBetFaceliftBottomPanelPresenteryFactory
    {
        public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
        {
            return new ChasingFirefliesTotalWinInfoPresenter(
                BottomPanel,
                BottomPanelComponent,
                BottomPanel.FramePulse,
                BetManager,
                BottomPanelComponent.StateMachine,
                GameEnvironment.SlotState );
        }
    }
}
