// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
using System.Collections.Generic;
using System.Threading.Tasks;
using SF.Common.Time;
using BRITEVEX.AceMachine.Game.View;
using BRITEVEX.AceMachine.Reel.View;
using BRITEVEX.Viper;

namespace BRITEVEX.AceMachine.Reel.Presenter
{
    /// <summary>
    /// Starts the game view's reels one by one: reel i starts after a delay of 200 × i, and the
    /// presenter completes once the last reel has started. The loop does not await any reel's wait,
    /// so all the delays run at the same time and only their lengths stagger the starts.
    /// </summary>
    class AceMachineReelsAnimationPresenter : PresenterBase
    {
        private const int StartDelayPerReel = 200;

        private readonly IAceMachineGameView _gameView;
        private readonly IReadOnlyList<IAceMachineReelView> _reelViews;
        private readonly IDelayWrapper _delayWrapper;
        
        public AceMachineReelsAnimationPresenter(IAceMachineGameView gameView,
            IDelayWrapper delayWrapper)
        {
            _gameView = gameView;
            _reelViews = gameView.ReelViews;
            _delayWrapper = delayWrapper;
        }

        protected override Task OnInitialize()
        {
            StartReels();
            
            return Core.Utils.TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            
        }

        private void StartReels()
        {
            for (var i = 0; i < _reelViews.Count; i++)
            {
                var reelView = _reelViews[i];
                StartReel(reelView, i);
            }
        }

        private async Task StartReel(IAceMachineReelView reelView, int index)
        {
            // images are not updated sometimes during Activation, so we wait a bit
            var delay = StartDelayPerReel * index;
            // Reel 3, for example, waits 200 × 3 = 600 in the delay wrapper's units, while reel 0
            // starts at once.
            await _delayWrapper.Delay(delay);
            // If the presenter has completed during the wait, the reel is left unstarted.
            if (Completed)
            {
                return;
            }
            
            reelView.Start();

            // Only the last reel completes the presenter, because it has the longest delay. With
            // no reels, nothing completes it.
            if (index == _reelViews.Count - 1)
            {
                Complete();
            }
        }
    }

}
