/*
 * Tracks hit progress on one reward pin: a row of markers and a progress value that fill as balls
 * strike the pin until the required number of hits is reached. SetState rebuilds the markers when
 * the required count changes, applies the model's hits and creates the progress animator on first
 * use. BallCollision and SetWin then count hits locally and tween the progress, and UpdateMarker,
 * passed to the animator, relights the markers. RewardWon compares local hits with the required
 * count, so the pin closes once the target is reached and reopens when a later model falls below
 * it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using SF.Common.UI.Controls.V3.Factory;
using SF.Common.UI.Progress;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Pachinko.Command.Startup;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Service.Model.Reels;
using BRITEVEX.Pachinko.View.Pins;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Presenters.ViewModel;

namespace BRITEVEX.Pachinko.View.Presenter
{
    public class PachinkoProgressPinPresenter: PresenterBase<IProgressPinView>
    {
        private readonly IProgressAnimatorFactory _animatorFactory;
        /// <summary>
        /// Not readonly: it is replaced by the command's result whenever the required hit count
        /// changes.
        /// </summary>
        private List<PachinkoJackpotMarker> _jpMarkers;
        private readonly ICommandFactory _commandFactory;

        private IProgressAnimator _progressAnimator;
        private double _currentIndicationProgress;
        private int _currentHits;
        private int _totalHits;

        public PachinkoProgressPinPresenter(PresenterParameters parameters, IProgressAnimatorFactory animatorFactory, ICommandFactory commandFactory) : base(parameters)
        {
            _jpMarkers = new List<PachinkoJackpotMarker>();
            _animatorFactory = animatorFactory;
            _commandFactory = commandFactory;
        }

        /// <summary>
        /// True once local hits reach the target; it is also true while both values are 0 before
        /// the first SetState.
        /// </summary>
        private bool RewardWon => _currentHits >= _totalHits;

        public async Task SetState(PachinkoRewardPinModel pinModel, CancellationToken stopToken)
        {
            await SetJackpotProgress(pinModel, stopToken);

            // Created once and seeded with the progress that SetJackpotProgress just applied, so
            // the first tween starts from the model's state.
            if (_progressAnimator == null)
            {
                _progressAnimator = _animatorFactory.Create(View.FramePulse, _currentIndicationProgress, SetProgressValue, null, UpdateMarker, true);
            }
        }
        
        /// <summary>
        /// Requires SetState to have run first, because StartProgressUpdate uses the animator
        /// created there.
        /// </summary>
        public void SetWin()
        {
            _currentHits = _totalHits;
            View.ShowRewardWin();
            StartProgressUpdate();
        }

        private async Task SetJackpotProgress(PachinkoRewardPinModel pinModel, CancellationToken stopToken)
        {
            // Markers are rebuilt only when the count differs; the same count reuses the existing
            // markers.
            if (pinModel.RequiredHits != _jpMarkers.Count)
            {
                View.ResetMarkers();
                _jpMarkers.Clear();

                _jpMarkers = await _commandFactory.Get<PachinkoCreateJackpotMarkersCommand>()
                    .Execute(pinModel.RequiredHits, 0, stopToken);

                // On cancellation, the hit fields and the progress value are left as they were.
                if (stopToken.IsCancellationRequested)
                {
                    return;
                }
                
                foreach (var marker in _jpMarkers)
                {
                    View.SetMarker(marker);
                }
            }

            // Read before the fields change; the _totalHits != 0 check excludes the first call,
            // where 0 >= 0 would otherwise count as won.
            var wasWon = RewardWon && _totalHits != 0;
            _totalHits = pinModel.RequiredHits;
            _currentHits = pinModel.Hits;

            SetMarkersState(pinModel.Hits);
            // Example: 2 hits out of 5 sets progress to 0.4 and lights the first two markers.
            SetProgressValue((double) pinModel.Hits / pinModel.RequiredHits);

            if (RewardWon)
            {
                View.ClosePin();
            }
            else if (wasWon)
            {
                // A pin that was full and now has fewer hits than required is reopened.
                View.ResetPin();
            }
        }
        
        private void StartProgressUpdate()
        {
            // Tweens from the progress currently shown, so a hit that lands during a tween
            // continues from where the bar is.
            _progressAnimator.Animate(_currentIndicationProgress, (double)_currentHits / _totalHits, 150f);
        }
        
        private void SetProgressValue(double progress)
        {
            _currentIndicationProgress = progress;
            View.SetProgressValue((float) progress);
        }
        
        private void SetMarkersState(int amount)
        {
            for (int i = 0; i < _jpMarkers.Count; i++)
            {
                // Markers below the hit count are on and the rest are off: an amount of 3 with 5
                // markers lights indices 0 to 2.
                if (i < amount)
                {
                    _jpMarkers[i].TurnOn();
                }
                else
                {
                    _jpMarkers[i].TurnOff();
                }
            }
        }

        public void BallCollision()
        {
            // Once the pin is won, further hits only play a sound, so the count never goes past
            // the target.
            if (RewardWon)
            {
                View.PlayBallHitSound();
                return;
            }
            
            // Example: 4 of 5 hits becomes 5, so the winning-hit effect plays instead of the
            // normal hit.
            _currentHits++;

            if (RewardWon)
            {
                View.ShowWinningBallHit();
            }
            else
            {
                View.BallHit();
            }

            StartProgressUpdate();
        }

        private void UpdateMarker()
        {
            SetMarkersState(_currentHits);
        }
        
        protected override void OnViewDispose()
        {
            _progressAnimator.DisposeIfNotNull();
            base.OnViewDispose();
        }
    }
}
