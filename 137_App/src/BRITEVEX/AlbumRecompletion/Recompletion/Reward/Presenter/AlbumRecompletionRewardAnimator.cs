/*
 * Counts the coin text up from zero to the total over 1.5 seconds on the view's frame pulse. It
 * returns a task that ends when the time runs out or the token is cancelled. Both paths go through
 * Finish, which unhooks the frame handler, shows the exact total and turns the counter sound off.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.AlbumRecompletion.Recompletion.Reward.View;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Reward.Presenter
{
    /// <summary>
    /// Counts the reward screen's coins up from zero to the total, frame by frame, with the counter sound on while
    /// it counts; cancelling shows the total at once.
    /// </summary>
    internal class AlbumRecompletionRewardAnimator : IAlbumRecompletionRewardAnimator
    {
        private const float DurationSeconds = 1.5f;

        private readonly IAlbumRecompletionRewardView _view;
        private readonly IAlbumRecompletionRewardValueFormatter _formatter;

        public AlbumRecompletionRewardAnimator(IAlbumRecompletionRewardView view,
            IAlbumRecompletionRewardValueFormatter formatter)
        {
            _view = view;
            _formatter = formatter;
        }

        public Task Animate(long totalCoins, CancellationToken cancellationToken)
        {
            // Continuations run asynchronously, so code awaiting the task does not run inside the
            // frame handler or the cancellation callback that calls Finish.
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            var elapsed = 0f;
            Action<float> onFrame = null;
            CancellationTokenRegistration registration = default;

            void Finish()
            {
                _view.FramePulse.FramePulsate -= onFrame;
                registration.Dispose();
                _view.UpdateCoinsReward(_formatter.Format(totalCoins));
                _view.SetCounterSoundActive(false);
                // TrySetResult lets a second Finish call leave the finished task as it is.
                done.TrySetResult(true);
            }

            onFrame = seconds =>
            {
                // Adds each pulse's seconds to the running time; the first pulse at or past 1.5
                // seconds finishes instead of drawing.
                elapsed += seconds;
                if (elapsed >= DurationSeconds)
                {
                    Finish();
                    return;
                }
                // Each frame shows the elapsed share of the total, floored. With 1000 coins and
                // 0.75 s elapsed, floor(1000 × 0.75 / 1.5) = 500.
                _view.UpdateCoinsReward(_formatter.Format(Math.Floor(totalCoins * elapsed / DurationSeconds)));
            };

            _view.UpdateCoinsReward(_formatter.Format(0));
            _view.SetCounterSoundActive(true);
            _view.FramePulse.FramePulsate += onFrame;
            registration = cancellationToken.Register(Finish);
            return done.Task;
        }
    }
}
