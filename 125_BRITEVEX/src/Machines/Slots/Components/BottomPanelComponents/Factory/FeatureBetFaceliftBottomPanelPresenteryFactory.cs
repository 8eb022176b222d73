/*
 * Default panel presenter factory variant that uses the free-spin-aware total-win presenter with
 * its optional flags left false. It also uses feature-bet versions of the max bet tooltip and the
 * total bet info, both of which read the component's composite total bet.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory
{
    using Monosyne.Scene.V3;

    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.FeatureBet;
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;

    public class FeatureBetFaceliftBottomPanelPresenteryFactory : DefaultFaceliftBottomPanelPresenterFactory
    {
        public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
        {
            // With both optional flags false, the presenter neither zeroes at free-spin start nor
            // ignores zero requests during free spins.
            return new AliceReturnShowTotalWinInfoPresenter(
                this.BottomPanel,
                this.BottomPanelComponent,
                this.BottomPanel.FramePulse,
                this.BetManager,
                  this.BottomPanelComponent.StateMachine,
                this.GameEnvironment.SlotState);
        }

        public override MaxBetTooltipBlock CreateMaxBetTooltipBlock()
        {
            return new FeatureBetMaxBetTooltipBlock(
                this.Game,
                this.BottomPanelComponent.GetMaxBetTooltip(),
                this.BetManager,
                this.BottomPanelComponent.CompositeTotalBet);
        }

        public override IBottomPanelInfoPresenter CreateShowTotalBetInfoPresenter()
        {
            return new FeatureBetTotalBetInfoPresenter(this.BottomPanel, this.BetManager, this.BottomPanelComponent.CompositeTotalBet);
        }
    }
}
