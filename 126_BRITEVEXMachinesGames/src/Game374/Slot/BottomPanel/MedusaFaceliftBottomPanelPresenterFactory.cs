/*
 * Supplies the bottom panel presenters for this game, changing only the total-win presenter and
 * keeping everything else from the default facelift factory.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;

namespace BRITEVEX.Machines.Games.Game374.Slot.BottomPanel
{
    class MedusaFaceliftBottomPanelPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
    {
        public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
        {
            // The presenter also gets the panel's FramePulse, which is read by casting BottomPanel
            // to ControlNode, together with the bet manager and the slot state.
            return new MedusaTotalWinInfoPresenter(BottomPanel, BottomPanelComponent,((ControlNode)BottomPanel).FramePulse,
                BetManager, GameEnvironment.SlotState);
        }
    }
}
