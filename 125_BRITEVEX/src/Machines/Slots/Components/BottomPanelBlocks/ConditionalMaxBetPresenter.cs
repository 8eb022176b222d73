/*
 * Extends the max-bet presenter so that its end-of-spins handling can be skipped. It records each
 * spin response from the reel state provider. When spins end, it passes the latest response to the
 * supplied condition, and the base handling runs only if that condition returns false. Dispose
 * removes the response subscription before the base cleanup.
 */
using System;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

#nullable disable
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    public class ConditionalMaxBetPresenter : MaxBetPresenter
    {
        private readonly IReelStateProvider _reelStateProvider;
        private readonly Func<SpinResponseEx, bool> _endSpinConditionSource;
        /// <summary>
        /// Null until the first SpinResponse event, so a condition called before then receives
        /// null.
        /// </summary>
        private SpinResponseEx _currentResponse;

        public ConditionalMaxBetPresenter(
            BottomPanelItemFactory factory,
            IMaxBetButton maxBet,
            MaxBetTooltipBlock tooltip,
            IReelStateProvider reelStateProvider,
            BetManager betManager,
            IPropertyProvider propertyProvider,
            BottomPanelSounds bottomPanelSounds,
            MachinesEventAggregator eventAggregator,
            Func<SpinResponseEx, bool> endSpinConditionSource)
            : base(factory, maxBet, tooltip, reelStateProvider, betManager, propertyProvider, bottomPanelSounds, eventAggregator)
        {
            _reelStateProvider = reelStateProvider;
            _endSpinConditionSource = endSpinConditionSource;
            // This handler is removed again in Dispose.
            _reelStateProvider.SpinResponse += OnSpinResponse;
        }

        public override void Dispose()
        {
            _reelStateProvider.SpinResponse -= OnSpinResponse;
            base.Dispose();
        }

        protected internal override void OnEndSpins()
        {
            // A true result skips base.OnEndSpins entirely for this spin.
            if (_endSpinConditionSource(_currentResponse))
            {
                return;
            }

            base.OnEndSpins();
        }

        protected void OnSpinResponse(SpinResponseEx spinResponseEx)
        {
            // Each new response replaces the previous one; only the latest is kept.
            _currentResponse = spinResponseEx;
        }
    }
}
