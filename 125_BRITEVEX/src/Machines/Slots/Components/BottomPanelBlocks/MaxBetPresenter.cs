/*
 * Drives the max-bet button of the bottom panel. The Item built from the button is disabled while
 * reels spin or a bonus runs, locked through free spins, and enabled or restored when those end. A
 * click shows the max-bet tooltip, passes the result to BetManager.SetMaxTotalBet and plays the
 * click sound. The two aggregator subscriptions share one cancellation token, while the button and
 * reel events are removed by hand in Dispose, so Dispose must run once the presenter is no longer
 * used.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    using Core.Events;

    using BRITEVEX.Contracts.Property;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
    using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

    using System.Threading;

    public class MaxBetPresenter : IBottomPanelButtonsPresenter
    {
        /// <summary>
        /// One token is shared by both aggregator subscriptions, so cancelling it in Dispose ends
        /// them together.
        /// </summary>
        private readonly CancellationTokenSource _cancellation = new CancellationTokenSource();

        private readonly IMaxBetButton _maxBet;

        private readonly MaxBetTooltipBlock _tooltip;

        private readonly IReelStateProvider _reelStateProvider;

        private readonly MachinesEventAggregator _eventAggregator;

        protected readonly BetManager BetManager;

        protected readonly BottomPanelSounds BottomPanelSounds;

        public BottomPanelItem Item { get; private set; }

        public MaxBetPresenter(BottomPanelItemFactory factory,
            IMaxBetButton maxBet,
            MaxBetTooltipBlock tooltip,
            IReelStateProvider reelStateProvider,
            BetManager betManager,
            IPropertyProvider propertyProvider,
            BottomPanelSounds bottomPanelSounds,
            MachinesEventAggregator eventAggregator)
        {
            this.Item = factory.Create(maxBet);
            this._maxBet = maxBet;
            this._tooltip = tooltip;
            this._reelStateProvider = reelStateProvider;
            this.BetManager = betManager;
            this.BottomPanelSounds = bottomPanelSounds;
            this._eventAggregator = eventAggregator;

            // Bonus start disables the Item and bonus end enables it, apart from the spin
            // handlers; a spin ending during a bonus still enables it through OnEndSpins.
            this._eventAggregator.BonusStart
                .SubscribeWithCancellation(v => this.Item.Disable(), this._cancellation.Token);

            this._eventAggregator.BonusEnded.SubscribeWithCancellation(() => this.Item.Enable(),
            this._cancellation.Token);
            this._maxBet.MaxBetClick += this.MaxBetOnMaxBetClick;
            this._reelStateProvider.StartSpins += this.OnSpinRequest;
            this._reelStateProvider.StartFreeSpins += this.OnStartFreeSpins;
            this._reelStateProvider.EndFreeSpins += this.EndFreeSpins;
            this._reelStateProvider.EndSpins += this.OnEndSpins;
        }

        public virtual void Dispose()
        {
            this._cancellation.Cancel();
            this._maxBet.MaxBetClick -= this.MaxBetOnMaxBetClick;
            this._reelStateProvider.StartSpins -= this.OnSpinRequest;
            this._reelStateProvider.StartFreeSpins -= this.OnStartFreeSpins;
            this._reelStateProvider.EndFreeSpins -= this.EndFreeSpins;
            this._reelStateProvider.EndSpins -= this.OnEndSpins;
            this._tooltip.Dispose();
        }

        protected virtual void OnSpinRequest()
        {
            this.Item.Disable();
        }

        internal protected virtual void OnEndSpins()
        {
            this.Item.Enable();
        }

        /// <summary>
        /// Restore is used here, not Enable, to match the LockAndDisable done at free-spin start.
        /// </summary>
        protected virtual void EndFreeSpins()
        {
            this.Item.Restore();
        }

        protected virtual void OnStartFreeSpins()
        {
            this.Item.LockAndDisable();
        }

        protected virtual void MaxBetOnMaxBetClick()
        {
            var result = this.ShowTooltip();

            // ShowTooltip returns true in this class, so SetMaxTotalBet receives false; subclasses
            // cannot change that because ShowTooltip is not virtual.
            this.BetManager.SetMaxTotalBet(!result);
            this.BottomPanelSounds.OnMaxBetClick();
        }

        /// <summary>
        /// Shows the tooltip and reports whether it was shown; in this class the answer is always
        /// true.
        /// </summary>
        protected bool ShowTooltip()
        {
            this._tooltip.Show();

            return true;
        }
    }
}
