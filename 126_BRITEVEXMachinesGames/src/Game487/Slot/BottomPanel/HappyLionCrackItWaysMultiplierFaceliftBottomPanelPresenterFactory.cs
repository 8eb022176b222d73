/*
 * Makes the ways-multiplier facelift bottom panel presenters, and changes only the total-win
 * presenter to an AliceReturnShowTotalWinInfoPresenter.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;

namespace BRITEVEX.Machines.Games.Game487.Slot.BottomPanel
{
    internal class HappyLionCrackItWaysMultiplierFaceliftBottomPanelPresenterFactory
        : WaysMultiplierFaceliftBottomPanelPresenterFactory
    {
        public HappyLionCrackItWaysMultiplierFaceliftBottomPanelPresenterFactory(int waysCount)
            : base(waysCount)
        {
        }

        public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
        {
            // The presenter gets the panel, its component, frame pulse, bet manager, the
            // component's state machine and the slot state, all read from the factory.
            return new AliceReturnShowTotalWinInfoPresenter(BottomPanel, BottomPanelComponent, BottomPanel.FramePulse, BetManager, BottomPanelComponent.StateMachine, GameEnvironment.SlotState, false);
        }
    }
}
