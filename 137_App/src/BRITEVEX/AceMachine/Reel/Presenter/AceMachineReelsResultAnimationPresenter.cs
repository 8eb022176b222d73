// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Linq.Extras;
using BRITEVEX.AceMachine.Reel.Interactor;
using BRITEVEX.AceMachine.Game.View;
using BRITEVEX.AceMachine.Reel.View;
using BRITEVEX.Viper;

namespace BRITEVEX.AceMachine.Reel.Presenter
{
    /// <summary>
    /// Stops the spinning reels on the interactor's result. The presenter makes one completion
    /// source per reel and subscribes to each reel's finish event. It then has the interactor
    /// configure the stop and hands each reel its stop position, items and icons. A reel that
    /// anticipates waits for the reel before it, so such reels stop one after another. The
    /// presenter completes once every reel has reported finishing.
    /// </summary>
    class AceMachineReelsResultAnimationPresenter : PresenterBase
    {
        private readonly IAceMachineGameView _gameView;
        private readonly IAceMachineReelsInteractor _reelsInteractor;
        private readonly IReadOnlyList<IAceMachineReelView> _reelViews;

        /// <summary>
        /// Entry i is set when reel i raises ReelFinished, and an anticipating reel i + 1 awaits
        /// it.
        /// </summary>
        private TaskCompletionSource<bool>[] _reelFinishedTaskSource;

        public AceMachineReelsResultAnimationPresenter(
            IAceMachineGameView gameView,
            IAceMachineReelsInteractor reelsInteractor)
        {
            _gameView = gameView;
            _reelViews = gameView.ReelViews;
            _reelsInteractor = reelsInteractor;
        }

        protected override Task OnInitialize()
        {
            _reelFinishedTaskSource =
                _reelViews.Select(x => new TaskCompletionSource<bool>())
                    .ToArray();

            foreach (var reelView in _reelViews)
            {
                // The handlers are subscribed before any result is handed out, so no finish event
                // is missed.
                reelView.ReelFinished += OnReelFinished;
            }
            
            // This call comes before StopReels queries each reel's stop position, anticipation and
            // loop count.
            _reelsInteractor.ConfigureStop();
            StopReels();

            return Core.Utils.TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            foreach (var reelView in _reelViews)
            {
                reelView.ReelFinished -= OnReelFinished;
            }
        }

        private void StopReels()
        {
            for (var i = 0; i < _reelViews.Count; i++)
            {
                var reelView = _reelViews[i];
                StopReel(reelView, i);
            }
        }

        private async Task StopReel(IAceMachineReelView reelView, int index)
        {
            var stopPosition = _reelsInteractor.GetStopPosition(index);
            // A stop position of -1 leaves the reel without a result. Its completion source is
            // then set only if the reel still reports finishing.
            if (stopPosition == -1)
            {
                return;
            }

            var shouldAnticipate = _reelsInteractor.ShouldAnticipate(index);
            var loopItemsBeforeStop = _reelsInteractor.GetLoopItemsCountBeforeStop(index);

            // Reel 0 never waits. With anticipation, reel 2, for example, gets its result only
            // after reel 1 has finished, and it gets none if the presenter completes in the
            // meantime.
            if (index != 0 && shouldAnticipate)
            {
                var previousReelIndex = index - 1;
                await _reelFinishedTaskSource[previousReelIndex].Task;
                if (Completed)
                {
                    return;
                }
            }

            var winItems = _reelsInteractor.GetReelItems(index);
            var winIcons = _reelsInteractor.GetReelIcons();
            reelView.SetResult(winItems, winIcons, stopPosition, loopItemsBeforeStop, shouldAnticipate);
        }

        private void OnReelFinished(AceMachineReelView reel)
        {
            // The sender's index selects its completion source. A reel that is not in the list, or
            // one past the array, is ignored.
            var reelIndex = _reelViews.IndexOf(reel);
            if (reelIndex == -1 || reelIndex >= _reelFinishedTaskSource.Length)
            {
                return;
            }

            // A reel that reports twice must not set its source twice, because a second SetResult
            // throws.
            if (!_reelFinishedTaskSource[reelIndex].Task.IsCompleted)
            {
                _reelFinishedTaskSource[reelIndex].SetResult(true);
            }

            var allReelsStopped = _reelFinishedTaskSource.All(x => x.Task.IsCompleted);

            if (allReelsStopped)
            {
                Complete();
            }
        }
    }
}
