/*
 * Default panel presenter factory variant whose only change is the free-spin-aware total-win
 * presenter, built with its optional flags left false, so it neither zeroes at free-spin start nor
 * ignores zero requests during free spins.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory
{
    using Monosyne.Scene.V3;

    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;

    internal class HouseOfFunFaceliftBottomPanelPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
    {
        public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
        {
            return new AliceReturnShowTotalWinInfoPresenter(
                this.BottomPanel,
                this.BottomPanelComponent,
                this.BottomPanel.FramePulse,
                this.BetManager,
                this.BottomPanelComponent.StateMachine,
                this.GameEnvironment.SlotState);
        }
    }
}
