/*
 * Replaces two presenters of the default facelift bottom panel: the total-win info presenter and
 * the free-spins indicator.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Factory;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;

namespace BRITEVEX.Machines.Games.Game398.Slot.BottomPanel
{
    class PrinceFaceliftBottomPanelPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
    {
        public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
        {
            // Gets the panel, its frame pulse, the bet manager, the slot state and the start-game
            // response, all read when the presenter is created, so they must already be set by
            // then.
            return new ShowTotalWinInfoWithInitialPresenter(
                    BottomPanel,
                    BottomPanelComponent,
                    BottomPanel.FramePulse,
                    BetManager,
                    GameEnvironment.SlotState,
                    BottomPanelComponent.StartGameResponse);
        }    
        public override IBottomPanelPresenter CreateFreeSpinsIndicatorPresenter()
        {
            // The free-spins indicator is shown on the bottom panel and gets the game environment
            // and the event aggregator.
            return new FreespinIndicatorAtBottomPresenter(GameEnvironment, MachinesEventAggregator, BottomPanel);
        }
    }    
}
