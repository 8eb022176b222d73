/*
 * Builds a ways-multiplier bottom panel presenter factory that overrides only the total-win
 * presenter. It creates the game's presenter from the factory's bottom panel and its frame pulse,
 * the bet manager, the panel component's state machine and the slot state, and leaves both
 * optional flags at their default of false.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;

namespace BRITEVEX.Machines.Games.Game510.Slot.BottomPanel
{
    class WickedHeistBottomPanelPresenterFactory : WaysMultiplierFaceliftBottomPanelPresenterFactory
    {
        public WickedHeistBottomPanelPresenterFactory(int waysCount) : base(waysCount)
        {
        }

        public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
        {
            return new WickedHeistShowTotalWinInfoPresenter(
                BottomPanel,
                BottomPanelComponent,
                BottomPanel.FramePulse,
                BetManager,
                BottomPanelComponent.StateMachine,
                GameEnvironment.SlotState
            );
        }
    }
}
