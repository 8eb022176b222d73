/*
 * Default panel presenter factory variant that always uses multiplier buttons for bet changes and
 * a welcome text showing the ways count given to the constructor.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory
{
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;

    public class WaysMultiplierFaceliftBottomPanelPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
    {
        /// <summary>
        /// Ways count given to the constructor and shown in the welcome text with the "ways" key.
        /// </summary>
        protected readonly int _waysCount;

        private bool _isTotalWin;

        private bool _isTotalWinIndicator;

        public WaysMultiplierFaceliftBottomPanelPresenterFactory(int waysCount)
        {
            this._waysCount = waysCount;
        }

        /// <summary>
        /// Only bet changing and the welcome text are overridden; every other presenter comes from
        /// the base factory unchanged.
        /// </summary>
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
            return new WelcomeTextInTotalWinPresenter(this.BottomPanel, this._waysCount, "ways");
        }
    }
}
