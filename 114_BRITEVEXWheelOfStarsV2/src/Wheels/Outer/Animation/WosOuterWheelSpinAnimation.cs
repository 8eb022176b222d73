/*
 * Runs the outer wheel's spin as awaited phases: a start animation, looping rounds, a stop at the
 * scheduled position and a win animation. Each phase waits on a view event through its own
 * TaskCompletionSource. Initialize comes first, since it prepares the view and starts the
 * minimum-duration delay. The loop ends only on a round-finished event that arrives once
 * ScheduleStop has set a position and that delay has finished. The stop position is cleared as
 * soon as the stop begins, so each spin needs its own ScheduleStop, and Dispose completes any
 * pending phase and detaches the view handlers.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Time;
using BRITEVEX.WheelOfStarsV2.Wheels.Outer.View;
using CancellationToken = System.Threading.CancellationToken;

namespace BRITEVEX.WheelOfStarsV2.Wheels.Outer.Animation
{
    internal class WosOuterWheelSpinAnimation : IWosOuterWheelSpinAnimation
    {
        private const int NoStopPosition = -1;
        private readonly IWosOuterWheelSpinView _spinView;
        private readonly IDelayWrapper _delayWrapper;

        private TaskCompletionSource<Unit> _loopAnimationTaskSource;
        private TaskCompletionSource<Unit> _startAnimationTaskSource;
        private TaskCompletionSource<Unit> _stopAnimationTaskSource;
        private Task<Unit> _minSpinDurationTask;

        /// <summary>
        /// -1 means no stop has been requested, and while it stays -1 the loop keeps running.
        /// </summary>
        private int _stopPosition = NoStopPosition;

        public WosOuterWheelSpinAnimation(IWosOuterWheelSpinView spinView,
            IDelayWrapper delayWrapper)
        {
            _spinView = spinView;
            _delayWrapper = delayWrapper;
        }

        public void Initialize(int minSpinDuration)
        {
            _spinView.InitOuterWheelAnimation();
            // The delay starts here rather than in Spin, so time between Initialize and Spin
            // counts toward the minimum. Without Initialize the task stays null, and the loop
            // handler skips the duration check.
            _minSpinDurationTask = MinSpinDuration(minSpinDuration);
        }

        public async Task<Unit> Spin(CancellationToken cancellationToken)
        {
            await StartSpinAnimation();
            // The token is checked only between phases. Unlike the inner wheel, a cancel after the
            // stop skips the win animation.
            if (cancellationToken.IsCancellationRequested) return Unit.Nothing;

            await LoopSpinAnimation();
            if (cancellationToken.IsCancellationRequested) return Unit.Nothing;

            await StopSpinAnimation();
            if (cancellationToken.IsCancellationRequested) return Unit.Nothing;

            await ShowWinAnimation(cancellationToken);

            return Unit.Nothing;
        }

        public void ScheduleStop(int position)
        {
            _stopPosition = position;
        }

        public void Dispose()
        {
            // Completing a pending source lets a suspended Spin resume, and it then returns early
            // only if its token was cancelled.
            if (_loopAnimationTaskSource != null && !_loopAnimationTaskSource.Task.IsCompleted)
            {
                _loopAnimationTaskSource?.SetResult(Unit.Nothing);
                _loopAnimationTaskSource = null;
            }

            if (_startAnimationTaskSource != null && !_startAnimationTaskSource.Task.IsCompleted)
            {
                _startAnimationTaskSource?.SetResult(Unit.Nothing);
                _startAnimationTaskSource = null;
            }

            if (_stopAnimationTaskSource != null && !_stopAnimationTaskSource.Task.IsCompleted)
            {
                _stopAnimationTaskSource?.SetResult(Unit.Nothing);
                _stopAnimationTaskSource = null;
            }

            _spinView.EndStartAnimation -= OnEndStartAnimation;
            _spinView.FinishedLoopRound -= OnFinishedLoopRound;
            _spinView.EndStopAnimation -= OnEndStopAnimation;
        }

        private async Task<Unit> StartSpinAnimation()
        {
            _startAnimationTaskSource = new TaskCompletionSource<Unit>();
            // Attached before Start so an end event raised during that call is still caught.
            _spinView.EndStartAnimation += OnEndStartAnimation;

            _spinView.Start();

            await _startAnimationTaskSource.Task;

            return Unit.Nothing;
        }

        private void OnEndStartAnimation()
        {
            // Unsubscribes first so it runs at most once per subscription. The IsCompleted check
            // keeps SetResult from throwing on a source that is already completed.
            _spinView.EndStartAnimation -= OnEndStartAnimation;

            if (_startAnimationTaskSource.Task.IsCompleted) return;

            _startAnimationTaskSource.SetResult(Unit.Nothing);
        }

        public async Task<Unit> LoopSpinAnimation()
        {
            _loopAnimationTaskSource = new TaskCompletionSource<Unit>();
            // Attached before Loop so no round event is missed. It stays attached across rounds
            // until the handler's conditions hold.
            _spinView.FinishedLoopRound += OnFinishedLoopRound;

            _spinView.Loop();

            await _loopAnimationTaskSource.Task;

            return Unit.Nothing;
        }

        private void OnFinishedLoopRound()
        {
            // An early return keeps the handler attached, so each later round checks again.
            // Example: with a minimum of 3000 and a position scheduled during the first round, the
            // first round that finishes after 3000 since Initialize ends the loop.
            if (_stopPosition == NoStopPosition) return;

            if (_minSpinDurationTask != null && !_minSpinDurationTask.IsCompleted) return;

            _spinView.FinishedLoopRound -= OnFinishedLoopRound;

            if (_loopAnimationTaskSource.Task.IsCompleted) return;

            _loopAnimationTaskSource.SetResult(Unit.Nothing);
        }

        private Task<Unit> StopSpinAnimation()
        {
            _stopAnimationTaskSource = new TaskCompletionSource<Unit>();
            _spinView.EndStopAnimation += OnEndStopAnimation;

            // The position is handed to Stop and then cleared, so a later Spin loops until
            // ScheduleStop is called again.
            _spinView.Stop(_stopPosition);

            _stopPosition = NoStopPosition;

            return _stopAnimationTaskSource.Task;
        }

        private void OnEndStopAnimation()
        {
            _spinView.EndStopAnimation -= OnEndStopAnimation;

            // The guard keeps SetResult from throwing InvalidOperationException on a source that
            // is already completed, for example one already completed by Dispose.
            if (_stopAnimationTaskSource.Task.IsCompleted) return;

            _stopAnimationTaskSource.SetResult(Unit.Nothing);
        }

        private async Task<Unit> MinSpinDuration(int duration)
        {
            await _delayWrapper.Delay(duration);
            return Unit.Nothing;
        }

        private async Task<Unit> ShowWinAnimation(CancellationToken cancellationToken)
        {
            // The token is passed on to the view's win animation.
            await _spinView.Win(cancellationToken);
            
            return Unit.Nothing;
        }
    }
}
