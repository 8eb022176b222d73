/*
 * Wraps another bottom-panel button presenter, reuses its item, and sets that item's enabled state
 * from reel idle events. The item starts disabled. It is enabled on entering idle, or when
 * autospins stop, but only if the bet is not locked for the latest response and autospins are off,
 * and it is disabled again when idle ends. The latest spin response replaces the start-game
 * response as soon as one arrives.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.Infra;

namespace BRITEVEX.Machines.Games.Game503.Slot.BottomPanel
{
    internal class GetMeAStoryBottomPanelButtonsPresenter : IBottomPanelButtonsPresenter
    {
        private readonly IBottomPanelButtonsPresenter _presenter;
        private readonly IReelStateProvider _stateProvider;
        private readonly LockBetDetector _lockBetDetector;
        private readonly SlotStateProvider _sloStateProvider;

        private SpinResponseEx _response;

        public BottomPanelItem Item { get; private set; }

        public GetMeAStoryBottomPanelButtonsPresenter(IBottomPanelButtonsPresenter presenter, IReelStateProvider stateProvider, StartGameResponseEx startGameResponse, LockBetDetector lockBetDetector, SlotStateProvider sloStateProvider)
        {
            _presenter = presenter;
            _stateProvider = stateProvider;
            _response = startGameResponse;
            _lockBetDetector = lockBetDetector;
            _sloStateProvider = sloStateProvider;

            // Shares the wrapped presenter's item, so enabling or disabling here acts on the same
            // button.
            Item = presenter.Item;

            _stateProvider.StartIdle += IdleEntered;
            _stateProvider.StopAutospins += IdleEntered;
            _stateProvider.StopIdle += IdleExited;
            _stateProvider.SpinResponse += SpinResponseUpdated;

            Item.Disable();
        }

        /// <summary>
        /// Unsubscribes every handler added in the constructor before disposing the wrapped
        /// presenter.
        /// </summary>
        public void Dispose()
        {
            _stateProvider.StartIdle -= IdleEntered;
            _stateProvider.StopAutospins -= IdleEntered;
            _stateProvider.StopIdle -= IdleExited;
            _stateProvider.SpinResponse -= SpinResponseUpdated;

            _presenter.Dispose();
        }

        private void SpinResponseUpdated(SpinResponseEx response)
        {
            _response = response;
        }

        private void IdleEntered()
        {
            if (!_lockBetDetector.ShouldLockBet(_response) && !_sloStateProvider.IsAutospins)
            {
                Item.Enable();
            }
        }

        private void IdleExited()
        {
            Item.Disable();
        }
    }
}
