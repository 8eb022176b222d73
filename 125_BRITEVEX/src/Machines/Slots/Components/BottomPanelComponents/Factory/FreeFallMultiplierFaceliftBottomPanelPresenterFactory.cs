/*
 * Default panel presenter factory variant for a ways game. It uses multiplier buttons for bet
 * changes, a welcome text showing the ways count passed to the constructor, the skip kind of max
 * bet presenter and the respin total-win presenter.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory
{
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;

    internal class FreeFallMultiplierFaceliftBottomPanelPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
    {
        /// <summary>
        /// Ways count given to the constructor and shown in the welcome text with the "ways" key.
        /// </summary>
        protected readonly int WaysCount;

        public FreeFallMultiplierFaceliftBottomPanelPresenterFactory(int waysCount)
        {
            WaysCount = waysCount;
        }

        public override IBottomPanelButtonsPresenter CreateChangingBetPresenter()
        {
            return new ChangingMultiplierPresenter(
                this.ItemFactory,
                this.BottomPanel,
                this.BetManager,
                this.BottomPanelSounds);
        }

        public override IBottomPanelPresenter CreateWelcomeTextPresenter()
        {
            return new WelcomeTextInTotalWinPresenter(this.BottomPanel, this.WaysCount, "ways");
        }

        public override IBottomPanelButtonsPresenter CreateMaxBetPresenter(MaxBetTooltipBlock tooltip)
        {
            // The tooltip block comes from the caller, while every other argument comes from the
            // factory's own members.
            return new MaxBetSkipPresenter(
                this.ItemFactory,
                this.BottomPanel,
                tooltip,
                this.BottomPanelComponent,
                this.BetManager,
                this.PropertyProvider,
                this.BottomPanelSounds,
                this.MachinesEventAggregator);
        }

        public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
        {
            // Here the frame pulse comes from the game, whereas the other total-win presenters in
            // these factories take it from the bottom panel.
            return new ShowRespinTotalWinInfoPresenter(this.BottomPanel, this.BottomPanelComponent, this.Game.FramePulse, this.BetManager);
        }
    }
}
